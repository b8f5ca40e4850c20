/*
 * Handles the menu's graphics options and the play button. The button handlers save the choices to
 * PlayerPrefs: PPB for post-processing and Quality for the quality level. Update reads these back
 * every frame to set the toggle label, apply the quality level and enlarge the button that matches
 * it. PlayButton sends the first launch to the Tutorial scene and every later one to Upgrade.
 */
using UnityEngine;
using TMPro;

public class QualitySetting : MonoBehaviour
{
    public UnityEngine.PostProcessing.PostProcessingBehaviour ppb;
    public TextMeshProUGUI pPBStatus;
    public Vector3 maxSize, normalSize;
    public RectTransform[] qualityButtons;
    public LevelLoader ll;

    void Update()
    {
        // Off writes PPB as 1 and On writes it as 0. The label follows whichever was pressed last.
        if (PlayerPrefs.GetInt("PPB") == 1)
        {
            pPBStatus.text = "OFF";
        }
        else if (PlayerPrefs.GetInt("PPB") == 0)
        {
            pPBStatus.text = "ON";
        }

        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"));

        // Only levels 0, 2 and 4 have a button, in the order low, medium, high. Any other saved
        // level leaves the button scales as they were.
        if (PlayerPrefs.GetInt("Quality") == 0)
        {
            qualityButtons[0].localScale = maxSize;
            qualityButtons[1].localScale = normalSize;
            qualityButtons[2].localScale = normalSize;
        }
        else if (PlayerPrefs.GetInt("Quality") == 2)
        {
            qualityButtons[1].localScale = maxSize;
            qualityButtons[0].localScale = normalSize;
            qualityButtons[2].localScale = normalSize;
        }
        else if (PlayerPrefs.GetInt("Quality") == 4)
        {
            qualityButtons[2].localScale = maxSize;
            qualityButtons[0].localScale = normalSize;
            qualityButtons[1].localScale = normalSize;
        }
    }

    public void Off()
    {
        PlayerPrefs.SetInt("PPB", 1);
        ppb.enabled = false;
    }

    public void On()
    {
        PlayerPrefs.SetInt("PPB", 0);
        ppb.enabled = true;
    }

    public void LowQuality()
    {
        PlayerPrefs.SetInt("Quality", 0);
        AudioManager.instance.Play("Quality");
    }

    public void MediumQuality()
    {
        PlayerPrefs.SetInt("Quality", 2);
        AudioManager.instance.Play("Quality");
    }

    public void HighQuality()
    {
        PlayerPrefs.SetInt("Quality", 4);
        AudioManager.instance.Play("Quality");
    }

    public void PlayButton()
    {
        AudioManager.instance.Play("PClick");
        // A missing Tutorial key reads as 0. The first press sets it to 1 before loading the
        // tutorial, and every later press loads Upgrade.
        if (PlayerPrefs.GetInt("Tutorial") == 0)
        {
            PlayerPrefs.SetInt("Tutorial", 1);
            ll.LoadLevel("Tutorial");
        }
        else
        {
            ll.LoadLevel("Upgrade");
        }
        
    }
}
