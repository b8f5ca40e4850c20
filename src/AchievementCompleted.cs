/*
 * Shows achievement progress: the slider range and the text are set once, from TotalA (the count
 * written by AchievementName) and CompletedA (the unlock count kept by AchievementManager).
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AchievementCompleted : MonoBehaviour
{
    public TextMeshProUGUI totallAchmtText;
    public TextMeshProUGUI completedAchmtText;
    public Slider achmtProgressSlider;

    private void Awake()
    {
        // If TotalA is absent it reads as 0, so the slider's maximum is 0.
        achmtProgressSlider.maxValue = PlayerPrefs.GetInt("TotalA");
        achmtProgressSlider.value = PlayerPrefs.GetInt("CompletedA");
        totallAchmtText.text = PlayerPrefs.GetInt("TotalA").ToString("0");
        completedAchmtText.text = PlayerPrefs.GetInt("CompletedA").ToString("0");
    }
}
