/*
 * Shows the statistics screen: average score, high score and attempt counters, plus four progress
 * sliders for achievements and three 14-item unlock sets. Each temp field starts at zero. Every
 * frame, Effects raises it by sliderSpeed per second until it reaches its stored PlayerPrefs
 * value, so the figures count up. The score counters rise five or seven times faster. Update then
 * copies the temp values into the sliders and texts, and TotalProgress derives overall progress as
 * the mean of the four fractions.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    public int sliderSpeed;

    //Tempopary values to make smooth transitions
    private float tempAchivementValue;
    private float tempPlayerTextureValue;
    private float tempPlayerColorValue;
    private float tempPlatformTextureValue;
    private float tempTotalProgress;
    private float tempAverageScore;
    private float tempHighScore;
    private float tempAttempts;

    [Header("Text")]
    public TextMeshProUGUI averageScore;
    public TextMeshProUGUI highScore;
    public TextMeshProUGUI attempts;
    public TextMeshProUGUI achivementCompleted;
    public TextMeshProUGUI playerTextureCompleted;
    public TextMeshProUGUI playerColorCompleted;
    public TextMeshProUGUI platformTextureCompleted;
    public TextMeshProUGUI totalProgressText;

    [Header("Sliders")]
    public Slider achivementSlider;
    public Slider playerTextureSlider;
    public Slider playerColorSlider;
    public Slider platformTextureSlider;
    public Slider totalProgressSldier;

    int stopper;
    void Start()
    {
        //initial text and sliders values
        averageScore.text = PlayerPrefs.GetFloat("AverageS").ToString("F2");
        highScore.text = PlayerPrefs.GetFloat("HighScore").ToString("0");
        attempts.text = PlayerPrefs.GetInt("NOTP").ToString("0");
        achivementSlider.maxValue = PlayerPrefs.GetInt("TotalA");
        // 14 is the size of each unlock set, and SetText and TotalProgress use the same figure.
        playerTextureSlider.maxValue = 14;
        playerColorSlider.maxValue = 14;
        platformTextureSlider.maxValue = 14;
        totalProgressSldier.maxValue = 100;
        // Plays the click sound through the shared AudioManager when the screen opens.
        AudioManager.instance.Play("PClick");
    }

    void Update()
    {
        SetSliderValue();
        SetText();
        Effects();
        TotalProgress();
    }


    //To set the total progress
    private void TotalProgress()
    {
        // The text is written before tempTotalProgress is recomputed, so it shows the previous
        // frame's value.
        totalProgressText.text = tempTotalProgress.ToString("F2") + " %";

        // For example, 5 of 10 achievements and 7, 14 and 0 of the three sets give (0.5 + 0.5 + 1
        // + 0) / 4 * 100 = 50.
        tempTotalProgress = (((tempAchivementValue / PlayerPrefs.GetInt("TotalA")) + (tempPlayerTextureValue / 14) + (tempPlayerColorValue / 14) + (tempPlatformTextureValue / 14)) / 4) * 100;//getting total progress by calculating achivement, player texture, player color and platform texture progress

        totalProgressSldier.value = tempTotalProgress;

        if(tempTotalProgress > 0.6f && stopper == 0)
        {
            stopper = 1;
        }
    }


    //Effects on fils 
    void Effects()
    {
        // The check comes before the add, so a value can pass its target by up to one frame's
        // step. With target 3, temp 2.9 and a step of 0.5, it ends at 3.4. Values only rise.
        if (tempAchivementValue < PlayerPrefs.GetInt("CompletedA"))
        {
            tempAchivementValue += Time.deltaTime * sliderSpeed;
        }
        if (tempPlayerTextureValue < PlayerPrefs.GetInt("NPT"))
        {
            tempPlayerTextureValue += Time.deltaTime * sliderSpeed;
        }

        if (tempPlayerColorValue < PlayerPrefs.GetInt("NPC"))
        {
            tempPlayerColorValue += Time.deltaTime * sliderSpeed;
        }
        if (tempPlatformTextureValue < PlayerPrefs.GetInt("NLT"))
        {
            tempPlatformTextureValue += Time.deltaTime * sliderSpeed;
        }
        if (tempAverageScore < PlayerPrefs.GetFloat("AverageS"))
        {
            tempAverageScore += Time.deltaTime * (sliderSpeed * 5);
        }
        if (tempHighScore < PlayerPrefs.GetFloat("HighScore"))
        {
            tempHighScore += Time.deltaTime * (sliderSpeed * 7);
        }
        if (tempAttempts < PlayerPrefs.GetInt("NOTP"))
        {
            tempAttempts += Time.deltaTime * (sliderSpeed * 5);
        }
    }

    //set slider values
    void SetSliderValue()
    {
        achivementSlider.value = tempAchivementValue;
        playerTextureSlider.value = tempPlayerTextureValue;
        playerColorSlider.value = tempPlayerColorValue;
        platformTextureSlider.value = tempPlatformTextureValue;
    }

    // set text
    void SetText()
    {
        achivementCompleted.text = tempAchivementValue.ToString("0") + "/" + PlayerPrefs.GetInt("TotalA").ToString("0");
        averageScore.text = tempAverageScore.ToString("F2") + "m";
        highScore.text = tempHighScore.ToString("0") + "m";
        attempts.text = tempAttempts.ToString("0");
        playerTextureCompleted.text = tempPlayerTextureValue.ToString("0") + "/14";
        playerColorCompleted.text = tempPlayerColorValue.ToString("0") + "/14";
        platformTextureCompleted.text = tempPlatformTextureValue.ToString("0") + "/14";
    }
}
