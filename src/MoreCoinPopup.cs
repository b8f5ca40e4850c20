using UnityEngine;

public class MoreCoinPopup : MonoBehaviour
{
    public GameObject bg;
    /// <summary>
    /// Static so MoreCoinPopupAppear can reach it; only the last instance to run Start owns it.
    /// </summary>
    public static Animator anim;
    int bgActive;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
        // The flag in PlayerPrefs carries the request into Update, which shows the background once
        // and resets it.
        if(PlayerPrefs.GetInt("MoreCoinPopupBG") == 1)
        {
            bg.SetActive(true);
            PlayerPrefs.SetInt("MoreCoinPopupBG", 0);
        }
    }

    public static void MoreCoinPopupAppear()
    {
        anim.SetTrigger("Move");
        PlayerPrefs.SetInt("MoreCoinPopupBG", 1);
    }
}
