/*
 * Shows and sells three start-of-run power-ups, each kept as a count in PlayerPrefs and paid for
 * from the TotalCoin balance. Update rewrites the three labels every frame from the stored counts,
 * so a purchase shows up without any other refresh call. Each buy method plays a click, then with
 * 1000 or more coins adds one item and deducts 1000; otherwise it opens the more-coins popup.
 */
using UnityEngine;
using TMPro;

public class BuyStartPowers : MonoBehaviour
{
    public TextMeshProUGUI superBoosterAmount;
    public TextMeshProUGUI doubleCoinsAmount;
    public TextMeshProUGUI shieldAmount;

    // Update is called once per frame
    void Update()
    {
        // GetInt returns 0 for a key that was never set, so a new player sees zero of each.
        superBoosterAmount.text = "YOU HAVE - " + PlayerPrefs.GetInt("StartBoosterAmount").ToString("0");
        doubleCoinsAmount.text = "YOU HAVE - " + PlayerPrefs.GetInt("StartDoubleCoinAmount").ToString("0");
        shieldAmount.text = "YOU HAVE - " + PlayerPrefs.GetInt("StartShieldAmount").ToString("0");

    }

    public void BuySuperBooster()
    {
        AudioManager.instance.Play("Click");
        // The check is >=, so exactly 1000 coins still buys one item and leaves 0.
        if (PlayerPrefs.GetInt("TotalCoin") >= 1000)
        {
            PlayerPrefs.SetInt("StartBoosterAmount", PlayerPrefs.GetInt("StartBoosterAmount") + 1);
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - 1000);

        }

        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }

    public void BuyDoubleCoins()
    {
        AudioManager.instance.Play("Click");
        if (PlayerPrefs.GetInt("TotalCoin") >= 1000)
        {
            PlayerPrefs.SetInt("StartDoubleCoinAmount", PlayerPrefs.GetInt("StartDoubleCoinAmount") + 1);
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - 1000);

        }

        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }

    public void BuyShield()
    {
        AudioManager.instance.Play("Click");
        if (PlayerPrefs.GetInt("TotalCoin") >= 1000)
        {
            PlayerPrefs.SetInt("StartShieldAmount", PlayerPrefs.GetInt("StartShieldAmount") + 1);
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - 1000);

        }

        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }
}
