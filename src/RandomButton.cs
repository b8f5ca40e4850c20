/*
 * At start, turns on one randomly chosen entry of randomButtons; Range's exclusive upper bound
 * lets any index come up. It also offers button handlers that open two external pages and play a
 * click.
 */
using UnityEngine;

public class RandomButton : MonoBehaviour
{
    public GameObject[] randomButtons;

    private void Start()
    {
        randomButtons[Random.Range(0, randomButtons.Length)].SetActive(true);
    }

    public void Instagram()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/?hl=en");
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.angrybox&hl=en_IN&showAllReviews=true");
    }

    public void Pressed()
    {
        AudioManager.instance.Play("Click");
    }
}
