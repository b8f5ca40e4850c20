/*
 * A pickup coin. Touching the Player pays coinValue into the Coin key, spawns a particle and a
 * screen-space popup showing the amount, and destroys the coin. Touching a Block just removes it.
 */
using UnityEngine;

public class CoinFunction : MonoBehaviour
{
    public GameObject popUp;
    public GameObject deadParticle;
    public int coinValue;

    // Start is called before the first frame update
    void Start()
    {
        // Copies the value onto the popup prefab itself, so later copies start with it.
        popUp.GetComponent<PopUpText>().textValue = coinValue; 
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Doubling changes coinValue in place. The coin is destroyed right after, so it pays
            // the double only once.
            if (PlayerPrefs.GetInt("DoubleCoin") == 1)
            {
                coinValue = 2 * coinValue;
            }

            Instantiate(deadParticle, transform.position, Quaternion.identity);
            AudioManager.instance.Play("Coin");
            // The popup is placed at the screen point of a spot 2 world units right of the coin.
            GameObject popUpInstance = Instantiate(popUp, Camera.main.WorldToScreenPoint(new Vector3(transform.position.x + 2, transform.position.y, transform.position.z)), Quaternion.identity);
            popUpInstance.GetComponent<PopUpText>().textValue = coinValue;
            // Adds to Coin, a separate key from TotalCoin.
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + coinValue);
            Destroy(gameObject);
        }
        else if (collision.gameObject.tag == "Block")
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Stay pays the same way but skips the doubling and the coin sound.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Instantiate(deadParticle, transform.position, Quaternion.identity);
            GameObject popUpInstance = Instantiate(popUp, Camera.main.WorldToScreenPoint(new Vector3(transform.position.x + 2, transform.position.y, transform.position.z)), Quaternion.identity);
            popUpInstance.GetComponent<PopUpText>().textValue = coinValue;
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + coinValue);
            Destroy(gameObject);
        }
        else if (collision.gameObject.tag == "Block")
        {
            Destroy(gameObject);
        }
    }
}
