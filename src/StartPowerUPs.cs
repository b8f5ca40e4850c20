/*
 * Runs the power-up panel shown before a run. Start reads the stored counts of three power-ups
 * from PlayerPrefs, clears the DoubleCoin flag, disables each button whose count is zero and
 * schedules PowerUpTaken for five seconds later. Each Take method spends one of its power-up and
 * applies it, either through the PlayerManager and its player script or by setting the DoubleCoin
 * flag. It then calls PowerUpTaken, which cancels the pending call, locks all three buttons and
 * fires the Move animation trigger. Because of that lock, the player can take only one power-up
 * per panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StartPowerUPs : MonoBehaviour
{
    public TextMeshProUGUI noOfBooster;
    public TextMeshProUGUI noOfDoubleCoins;
    public TextMeshProUGUI noOfShield;

    public PlayerManager pm;
    public Animator anim;
    public GameObject doubleCoinUI;

    public Button boosterButton;
    public Button doubleCoinButton;
    public Button shieldButton;

    public float startBoosterTime;

    public float startShieldTime;
    void Start()
    {
        noOfBooster.text = PlayerPrefs.GetInt("StartBoosterAmount").ToString("0");
        noOfDoubleCoins.text = PlayerPrefs.GetInt("StartDoubleCoinAmount").ToString("0");
        noOfShield.text = PlayerPrefs.GetInt("StartShieldAmount").ToString("0");

        // Only TakeDoubleCoins sets DoubleCoin back to 1, so a run starts without doubling unless
        // that power-up is taken.
        PlayerPrefs.SetInt("DoubleCoin", 0);

        if(PlayerPrefs.GetInt("StartBoosterAmount") == 0)
        {
            boosterButton.interactable = false;
        }
        if (PlayerPrefs.GetInt("StartDoubleCoinAmount") == 0)
        {
            doubleCoinButton.interactable = false;
        }
        if (PlayerPrefs.GetInt("StartShieldAmount") == 0)
        {
            shieldButton.interactable = false;
        }

        // Taking any power-up calls PowerUpTaken straight away, which cancels this scheduled call.
        Invoke("PowerUpTaken", 5);// player must take powers in 5 seconds else panel goes away
    }
    void Update()
    {
        
    }

    /// <summary>
    /// Reached either by the five-second timeout or by a Take method. Cancelling here keeps a later
    /// timeout from firing the trigger a second time.
    /// </summary>
    void PowerUpTaken()
    {
        CancelInvoke("PowerUpTaken");
        boosterButton.interactable = false;
        doubleCoinButton.interactable = false;
        shieldButton.interactable = false;

        anim.SetTrigger("Move");
    }
    public void TakeBooster()
    {
        PlayerPrefs.SetInt("StartBoosterAmount", PlayerPrefs.GetInt("StartBoosterAmount") -1);

        pm.startBooster = true;
        pm.playerScript.sBoostTime = startBoosterTime;
        pm.muM.sBoostSlider.maxValue = startBoosterTime;
        pm.playerScript.TakeSuperBooster();
        PowerUpTaken();
    }
    public void TakeDoubleCoins()
    {
        PlayerPrefs.SetInt("StartDoubleCoinAmount", PlayerPrefs.GetInt("StartDoubleCoinAmount") - 1);

        PlayerPrefs.SetInt("DoubleCoin", 1);
        doubleCoinUI.SetActive(true);
        PowerUpTaken();
    }
    public void TakeShield()
    {
        PlayerPrefs.SetInt("StartShieldAmount", PlayerPrefs.GetInt("StartShieldAmount") - 1);

        pm.startShield = true;
        pm.playerScript.shieldTime = startShieldTime;
        pm.muM.ShieldSldier.maxValue = startShieldTime;
        pm.playerScript.TakeShield();
        PowerUpTaken();
    }
}
