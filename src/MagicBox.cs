/*
 * Shop loot boxes. Blue and Green cost 500 and 750 TotalCoin, and Purple costs 5 SpinNo. Each
 * grants a random coin reward, shows it in magicPanel with its animation, and plays a reward sound
 * half a second later. Too little balance opens MoreCoinPopup instead. CloseMagicBox hides the
 * panel again.
 */
using UnityEngine;
using TMPro;

public class MagicBox : MonoBehaviour
{
    public TextMeshProUGUI rewardAmount;
    public TextMeshProUGUI beforeCoin;
    public GameObject magicPanel;
    public Animator anim;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CloseMagicBox()
    {
        anim.SetBool("Magic", false);
        AudioManager.instance.Play("Click");
        magicPanel.SetActive(false);
    }

    public void BlueBox()
    {
        AudioManager.instance.Play("Click");
        // The price is taken before the roll. With TotalCoin 600, the balance shows 100, and a
        // reward of 300 brings it to 400.
        if(PlayerPrefs.GetInt("TotalCoin") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - 500);
            beforeCoin.text = "YOU HAVE - " + PlayerPrefs.GetInt("TotalCoin").ToString("0");
            magicPanel.SetActive(true);
            anim.SetBool("Magic", true);
            // The integer Range(0, 11) gives 0 to 10. Values 0 to 4 (5 of 11) take the low tier,
            // 100 to 500. The other six take 501 to 1000.
            int ran = Random.Range(0, 11);
            int Coin;

            if (ran <= 4)
            {
                Coin = Random.Range(100, 501);
            }
            else
            {
                Coin = Random.Range(501, 1001);
            }
            rewardAmount.text = "YOU GOT - " + Coin.ToString("0");
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + Coin);
            // The sound is delayed half a second, through Invoke on RewardSound.
            Invoke("RewardSound", 0.5f);

        }
        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }

    public void GreenBox()
    {
        AudioManager.instance.Play("Click");
        // Green costs 750. It rolls the same way, with a low tier of 100 to 750 and a high tier of
        // 751 to 1499.
        if (PlayerPrefs.GetInt("TotalCoin") >= 750)
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - 750);
            beforeCoin.text = "YOU HAVE - " + PlayerPrefs.GetInt("TotalCoin").ToString("0");
            magicPanel.SetActive(true);
            anim.SetBool("Magic", true);
            int ran = Random.Range(0, 11);
            int Coin;

            if (ran <= 4)
            {
                Coin = Random.Range(100, 751);
            }
            else
            {
                Coin = Random.Range(751, 1500);
            }
            rewardAmount.text = "YOU GOT - " + Coin.ToString("0");
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + Coin);
            Invoke("RewardSound", 0.5f);

        }
        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }

    public void PurpleBox()
    {
        AudioManager.instance.Play("Click");
        // Purple spends 5 spins rather than coins, so the YOU HAVE text shows an unchanged
        // TotalCoin.
        if (PlayerPrefs.GetInt("SpinNo") >= 5)
        {
            PlayerPrefs.SetInt("SpinNo", PlayerPrefs.GetInt("SpinNo") - 5);
            beforeCoin.text = "YOU HAVE - " + PlayerPrefs.GetInt("TotalCoin").ToString("0");
            magicPanel.SetActive(true);
            anim.SetBool("Magic", true);
            int ran = Random.Range(0, 11);
            int Coin;

            if (ran <= 4)
            {
                // The low tier is 1000 to 2500 and the high tier is 2501 to 5000.
                Coin = Random.Range(1000, 2501);
            }
            else
            {
                Coin = Random.Range(2501, 5001);
            }
            rewardAmount.text = "YOU GOT - " + Coin.ToString("0");
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + Coin);
            Invoke("RewardSound", 0.5f);

        }
        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }

    public void RewardSound()
    {
        AudioManager.instance.Play("Achievement");
    }
}
