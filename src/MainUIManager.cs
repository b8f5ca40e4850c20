/*
 * Drives the in-game HUD. Every frame it shows distance from PlayerManager.score and a coin
 * counter. While the game is active and not paused, it mirrors the Player's size, energy and
 * power-up timers on sliders, each power-up slider visible only while its state is on. Start
 * resets the per-run "Coin" and "DC" preferences and sets slider ranges from the Player and stored
 * power-up durations. NewAchievement unlocks a numbered achievement once, counts it in
 * "CompletedA" and shows the popup; HomingMissile also calls it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MainUIManager : MonoBehaviour
{
    PlayerManager pm;
    [HideInInspector]
    public Player player;
    [HideInInspector]
    public Transform playerTransform;

    [Header("Texts")]
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI coinsText;
    /// <summary>
    /// Kept as a float so the shown coin count climbs gradually toward the stored "Coin" value.
    /// </summary>
    float tempCoinValue; 

    [Header("Sliders")]
    public Slider sizeSlider;   
    public Slider energySlider;
    public Slider boostSlider;
    public Slider sBoostSlider;
    public Slider ShieldSldier;
    public Slider antiGravitySlider;
    public AchievementPopup achPopup;


    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("Coin", 0);
        pm = FindObjectOfType<PlayerManager>();
        player = FindObjectOfType<Player>();
        playerTransform = pm.playerGO.transform;

        // Uses scale vector magnitude, so a uniform scale of 1 reads about 1.73.
        sizeSlider.minValue = player.minSize.magnitude;
        sizeSlider.maxValue = player.maxSize.magnitude;
        energySlider.maxValue = player.maxCollisionTime;
        antiGravitySlider.maxValue = player.upsideDownTime;
        // Stored durations default to 4 when never saved.
        boostSlider.maxValue = PlayerPrefs.GetFloat("BoostTime", 4);
        sBoostSlider.maxValue = PlayerPrefs.GetFloat("SBoostTime", 4);
        ShieldSldier.maxValue = PlayerPrefs.GetFloat("ShieldTime", 4);

        PlayerPrefs.SetInt("DC", 0);
    }

    // Update is called once per frame
    void Update()
    {

        ScoreAndCoins();

        if(pm.isActive == true && PauseUI.gameIsPaused == false)
        {
            sizeSlider.value = playerTransform.localScale.magnitude;
            energySlider.value = player.collisionTime;

            if(player.upSideDown == true)
            {
                antiGravitySlider.gameObject.SetActive(true);
                antiGravitySlider.value = player.upTemp;
            }
            else
            {
                antiGravitySlider.gameObject.SetActive(false);
            }

            boostSlider.value = player.boostTime;
            if (player.currentMState == Player.MovementStates.Boost)
            {
                boostSlider.gameObject.SetActive(true);
            }
            else
            {
                boostSlider.gameObject.SetActive(false);
            }

            sBoostSlider.value = player.sBoostTime;
            if (player.currentMState == Player.MovementStates.SBooster)
            {
                sBoostSlider.gameObject.SetActive(true);
            }
            else
            {
                sBoostSlider.gameObject.SetActive(false);
            }

            ShieldSldier.value = player.shieldTime;
            if(player.currentCState == Player.CollisionState.Protector)
            {
                ShieldSldier.gameObject.SetActive(true);
            }
            else
            {
                ShieldSldier.gameObject.SetActive(false);
            }


        }
    }

    void ScoreAndCoins()
    {
        // Score is scaled by 0.1 and rounded: 1234 shows "123 m".
        scoreText.text = (pm.score * 0.1f).ToString("0") + " m";
        coinsText.text = tempCoinValue.ToString("0");
        // The counter rises 0.3 per frame, so its pace depends on frame rate; going from 0 to 3
        // takes 10 frames.
        if(tempCoinValue< PlayerPrefs.GetInt("Coin"))
        {
            tempCoinValue += 0.3f;
        }

       

        // Checked every frame, but NewAchievement acts only the first time for achievement 11.
        if (PlayerPrefs.GetInt("ShieldT") == 0 && pm.score * 0.1 >= 100)
        {
            NewAchievement(11);
        }
    }

    public void NewAchievement(int achievementNumber)
    {
        // A key such as "AchievementIsLocked11" holding 0, the default, means not yet earned; it
        // becomes 1 once awarded.
        if(PlayerPrefs.GetInt("AchievementIsLocked" + achievementNumber.ToString("0")) == 0)
        {
            PlayerPrefs.SetInt("CompletedA", PlayerPrefs.GetInt("CompletedA") + 1);
            PlayerPrefs.SetInt("AchievementIsLocked" + achievementNumber.ToString("0"), 1);
            achPopup.NewAchivement(achievementNumber);
        }
    }
}
