/*
 * Runs a shop with three upgrade tracks: booster, super booster and shield. Each track keeps a
 * level in PlayerPrefs (BoostU, SBoostU, ShieldU) and its current price (BoostUM, SBoostUM,
 * ShieldUM). Awake and Update copy the price for the current level from the matching array into
 * PlayerPrefs while the level is below maxUpgrades, and Awake also sets each slider and price
 * text. Each purchase method checks the level and the coins, subtracts the price from TotalCoin
 * and raises the level. It then adds the track's upgrade amount to its stored duration and
 * refreshes the price, slider and text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Each price array needs at least maxUpgrades entries, because levels 0 to maxUpgrades - 1 are
    /// used as indexes.
    /// </summary>
    public int maxUpgrades;
    [Header("Booster")]
    public int[] boostUpgradeMoney;
    public Slider boostSlider;
    public TextMeshProUGUI boostUpgradeMoneyText;
    public float boostUpgradeAmount;

    [Header("SBooster")]
    public int[] sBoostUpgradeMoney;
    public Slider sBoostSlider;
    public TextMeshProUGUI sBoostUpgradeMoneyText;
    public float sBoostUpgradeAmount;

    [Header("Shield")]
    public int[] shieldUpgradeMoney;
    public Slider shieldSlider;
    public TextMeshProUGUI shieldUpgradeMoneyText;
    public float shieldUpgradeAmount;
    /// <summary>
    /// The slider shows (level + 1) * increaser. With the default of 2, level 0 shows 2 and level 3
    /// shows 8.
    /// </summary>
    public float increaser = 2f;

    private void Awake()
    {
        // An unset BoostU reads as 0, so a new player gets the price at index 0.
        if (PlayerPrefs.GetInt("BoostU") < maxUpgrades)
        {
            PlayerPrefs.SetInt("BoostUM", boostUpgradeMoney[PlayerPrefs.GetInt("BoostU")]);
        }
        else
        {
            boostUpgradeMoneyText.text = "Upgraded";
        }
        boostSlider.value = (PlayerPrefs.GetInt("BoostU") + 1) * increaser;
        boostUpgradeMoneyText.text = PlayerPrefs.GetInt("BoostUM").ToString();

        if (PlayerPrefs.GetInt("SBoostU") < maxUpgrades)
        {
            PlayerPrefs.SetInt("SBoostUM", sBoostUpgradeMoney[PlayerPrefs.GetInt("SBoostU")]);
        }
        else
        {
            sBoostUpgradeMoneyText.text = "Upgraded";
        }
        sBoostSlider.value = (PlayerPrefs.GetInt("SBoostU") + 1) * increaser;
        sBoostUpgradeMoneyText.text = PlayerPrefs.GetInt("SBoostUM").ToString();

        if (PlayerPrefs.GetInt("ShieldU") < maxUpgrades)
        {
            PlayerPrefs.SetInt("ShieldUM", shieldUpgradeMoney[PlayerPrefs.GetInt("ShieldU")]);
        }
        else
        {
            shieldUpgradeMoneyText.text = "Upgraded";
        }
        shieldSlider.value = (PlayerPrefs.GetInt("ShieldU") + 1) * increaser;
        shieldUpgradeMoneyText.text = PlayerPrefs.GetInt("ShieldUM").ToString();
    }
    /// <summary>
    /// Keeps each stored price matched to the current level every frame. Unlike Awake, it leaves
    /// the sliders and the numeric price texts alone.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("BoostU") < maxUpgrades)
        {
            PlayerPrefs.SetInt("BoostUM", boostUpgradeMoney[PlayerPrefs.GetInt("BoostU")]);
        }
        else
        {
            boostUpgradeMoneyText.text = "Upgraded";
        }
        if (PlayerPrefs.GetInt("SBoostU") < maxUpgrades)
        {
            PlayerPrefs.SetInt("SBoostUM", sBoostUpgradeMoney[PlayerPrefs.GetInt("SBoostU")]);
        }
        else
        {
            sBoostUpgradeMoneyText.text = "Upgraded";
        }

        if (PlayerPrefs.GetInt("ShieldU") < maxUpgrades)
        {
            PlayerPrefs.SetInt("ShieldUM", shieldUpgradeMoney[PlayerPrefs.GetInt("ShieldU")]);
        }
        else
        {
            shieldUpgradeMoneyText.text = "Upgraded";
        }
    }

    public void BoostUpgrade()
    {
        // Buying needs a level below maxUpgrades and enough coins. Otherwise, while the track is
        // not maxed, the more-coins popup opens.
        if (PlayerPrefs.GetInt("BoostU") < maxUpgrades && PlayerPrefs.GetInt("TotalCoin") >= PlayerPrefs.GetInt("BoostUM"))
        {
            // The condition required TotalCoin >= price, so the remaining coins cannot drop below
            // zero here.
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - PlayerPrefs.GetInt("BoostUM"));
            PlayerPrefs.SetInt("BoostU", PlayerPrefs.GetInt("BoostU") + 1);
            // Every level adds its time. 4 seconds is the starting duration if none is stored.
            PlayerPrefs.SetFloat("BoostTime", PlayerPrefs.GetFloat("BoostTime", 4f) + boostUpgradeAmount);

            // BoostU is read again, so this uses the new level. The next price is copied only
            // while a level remains. Otherwise BoostUM keeps the price just paid.
            if (PlayerPrefs.GetInt("BoostU") < maxUpgrades)
            {
                PlayerPrefs.SetInt("BoostUM", boostUpgradeMoney[PlayerPrefs.GetInt("BoostU")]);
                // The purchase that reaches maxUpgrades plays no sound.
                AudioManager.instance.Play("Upgrade");
            }
            else
            {
                boostUpgradeMoneyText.text = "Upgraded";
            }
            boostSlider.value = (PlayerPrefs.GetInt("BoostU") + 1) * increaser;
            boostUpgradeMoneyText.text = PlayerPrefs.GetInt("BoostUM").ToString();
        }
        else if (PlayerPrefs.GetInt("BoostU") < maxUpgrades)
        {
            // Nothing happens when the track is already at maxUpgrades, because neither branch
            // runs.
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }

    /// <summary>
    /// Follows the same flow as BoostUpgrade for the super booster track, using SBoostU, SBoostUM
    /// and SBoostTime.
    /// </summary>
    public void SBoostUpgrade()
    {
        if (PlayerPrefs.GetInt("SBoostU") < maxUpgrades && PlayerPrefs.GetInt("TotalCoin") >= PlayerPrefs.GetInt("SBoostUM"))
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - PlayerPrefs.GetInt("SBoostUM"));
            PlayerPrefs.SetInt("SBoostU", PlayerPrefs.GetInt("SBoostU") + 1);
            // For example, with nothing stored and sBoostUpgradeAmount set to 1.5, the first
            // purchase stores 4 + 1.5 = 5.5 seconds.
            PlayerPrefs.SetFloat("SBoostTime", PlayerPrefs.GetFloat("SBoostTime", 4f) + sBoostUpgradeAmount);
            if (PlayerPrefs.GetInt("SBoostU") < maxUpgrades)
            {
                PlayerPrefs.SetInt("SBoostUM", sBoostUpgradeMoney[PlayerPrefs.GetInt("SBoostU")]);
                AudioManager.instance.Play("Upgrade");
            }
            else
            {
                sBoostUpgradeMoneyText.text = "Upgraded";
            }
            sBoostSlider.value = (PlayerPrefs.GetInt("SBoostU") + 1) * increaser;
            sBoostUpgradeMoneyText.text = PlayerPrefs.GetInt("SBoostUM").ToString();
        }
        else if (PlayerPrefs.GetInt("SBoostU") < maxUpgrades)
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }

    /// <summary>
    /// Follows the same flow for the shield track, using ShieldU, ShieldUM and ShieldTime.
    /// </summary>
    public void ShieldUpgrade()
    {
        if (PlayerPrefs.GetInt("ShieldU") < maxUpgrades && PlayerPrefs.GetInt("TotalCoin") >= PlayerPrefs.GetInt("ShieldUM"))
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - PlayerPrefs.GetInt("ShieldUM"));
            PlayerPrefs.SetInt("ShieldU", PlayerPrefs.GetInt("ShieldU") + 1);
            PlayerPrefs.SetFloat("ShieldTime", PlayerPrefs.GetFloat("ShieldTime", 4f) + shieldUpgradeAmount);


            if (PlayerPrefs.GetInt("ShieldU") < maxUpgrades)
            {
                PlayerPrefs.SetInt("ShieldUM", shieldUpgradeMoney[PlayerPrefs.GetInt("ShieldU")]);
                AudioManager.instance.Play("Upgrade");
            }
            else
            {
                shieldUpgradeMoneyText.text = "Upgraded";
            }

            shieldSlider.value = (PlayerPrefs.GetInt("ShieldU") + 1) * increaser;
            shieldUpgradeMoneyText.text = PlayerPrefs.GetInt("ShieldUM").ToString();
        }
        else if (PlayerPrefs.GetInt("ShieldU") < maxUpgrades)
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }
}
