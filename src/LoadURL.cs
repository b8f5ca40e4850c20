/*
 * Opens a fixed external web page through Application.OpenURL when Instagram is called.
 */
using UnityEngine;

public class LoadURL : MonoBehaviour
{

    public void Instagram()
    {
        Application.OpenURL("https://www.instagram.com/sample_dev_/?hl=en");
    }

}
