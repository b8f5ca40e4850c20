/*
 * Fills one achievement row from PlayerPrefs keys suffixed with achmtNo: the name under AName, the
 * paid state under AchievementMoney and the unlock state under AchievementIsLocked. Awake sets up
 * the row once. CollectMoney pays the reward into TotalCoin and marks it paid.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AchievementBox : MonoBehaviour
{
    [Header("ChangeAble")]
    public Sprite tickSprite;
    public Sprite logoSprite;    
    Image achmtBG;
    [Header("Locking")]
    public Color achmtLockedColor;
    public Button achmtCButton;
    public Image tick;
    [Header("Achievement Stats")]
    public int achmtNo;
    public int achmtAmount;
    [Header("Achievement Objects")]
    public Image logoImage;
    public Color achTextColor;
    public TextMeshProUGUI achmtText;
    public TextMeshProUGUI achmtAmountText;

    void Awake()
    {
        achmtBG = GetComponent<Image>();
        // The name is read from storage, where AchievementName writes it, rather than typed on the
        // row; ToString("0") gives the plain number, so achmtNo 3 reads key AName3.
        achmtText.text = PlayerPrefs.GetString("AName" + achmtNo.ToString("0"));        
        achmtText.color = achTextColor;
        logoImage.sprite = logoSprite;
        tick.sprite = tickSprite;
        achmtAmountText.text = achmtAmount.ToString("0");
        
        // A value of 2 means the reward was already taken: the collect button hides and the tick
        // stays. Any other value hides the tick instead.
        if(PlayerPrefs.GetInt("AchievementMoney" + achmtNo.ToString("0")) == 2)
        {
            achmtCButton.gameObject.SetActive(false);
        }
        else
        {
            tick.gameObject.SetActive(false);
        }

        // A value of 0, which is also the value when the key is absent, means still locked. The
        // row is tinted and the button cannot be pressed, so CollectMoney cannot be reached from
        // it.
        if(PlayerPrefs.GetInt("AchievementIsLocked" + achmtNo.ToString("0")) == 0)
        {
            achmtBG.color = achmtLockedColor;
            logoImage.color = achmtLockedColor;
            achmtCButton.interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CollectMoney()
    {
        // A collected reward is 2 under AchievementMoney and pays no more.
        if (PlayerPrefs.GetInt("AchievementMoney" + achmtNo.ToString("0")) != 2)
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + achmtAmount);
            PlayerPrefs.SetInt("AchievementMoney" + achmtNo.ToString("0"), 2);
            achmtCButton.gameObject.SetActive(false);
            tick.gameObject.SetActive(true);
            AudioManager.instance.Play("Select");
        }
    }

}
