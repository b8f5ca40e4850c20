/*
 * A box that, when the Player hits it, plays a sound, shows a coin popup and particles, counts the
 * hit in "DC" and destroys itself.
 */
using UnityEngine;

public class Dabba : MonoBehaviour
{
    [SerializeField]
    private GameObject particle;
    public int maxCoin = 10;
    public GameObject popUpCoin;
    int tempCoin;
    // Start is called before the first frame update
    void Start()
    {
        // The int overload of Range excludes its upper bound, so the +1 makes maxCoin reachable: a
        // maxCoin of 10 gives 1 to 10.
        tempCoin = Random.Range(1, maxCoin + 1);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            AudioManager.instance.Play("Box");
            GameObject popUpInstance = Instantiate(popUpCoin, Camera.main.WorldToScreenPoint(transform.position), Quaternion.identity);
            Instantiate(particle, this.transform.position, Quaternion.identity);
            popUpInstance.GetComponent<PopUpText>().textValue = tempCoin;
            PlayerPrefs.SetInt("DC", PlayerPrefs.GetInt("DC") + 1);
            // Achievement 9 is requested from the second box onward.
            if(PlayerPrefs.GetInt("DC") >= 2)
            {
                FindObjectOfType<MainUIManager>().NewAchievement(9);
            }
            Destroy(this.gameObject);
        }
    }
}
