/*
 * Handles the pause, resume, restart and menu buttons. It toggles Time.timeScale and the static
 * gameIsPaused flag that MainUIManager reads, and routes scene changes through LevelLoader. Start
 * also initializes Unity Ads and checks every half second until the banner placement is ready,
 * then shows it.
 */
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseUI : MonoBehaviour
{
    public GameObject pauseUI;
    public static bool gameIsPaused = false;
    public UIPanelEffects upe;
    LevelLoader ll;

    public bool testMode;

    public const string gameID = "YOUR_GAME_ID";
    public string bannerPlacement = "banner";

    private void Start()
    {
        ll = FindObjectOfType<LevelLoader>();
        Advertisement.Initialize(gameID, testMode);
        StartCoroutine(ShowBannerWhenReady());
    }

    IEnumerator ShowBannerWhenReady()
    {
        while (!Advertisement.IsReady(bannerPlacement))
        {
            yield return new WaitForSeconds(0.5f);
        }

        Advertisement.Banner.Show(bannerPlacement);
    }

    public void PauseGame ()
    {

        gameIsPaused = true;
        AudioManager.instance.Play("Click");
        upe.SetToMove(0);
        upe.Active(true);
        // With timeScale 0, anything moved by Time.deltaTime stops, and the banner coroutine's
        // WaitForSeconds also stalls because it uses scaled time.
        Time.timeScale = 0f;
       
        AdManager.instance.ShowVideoAd();


    }
    
    public void ResumeGame ()
    {
        gameIsPaused = false;
        upe.SetToMove(0);
        upe.Active(false);
        Time.timeScale = 1f;
        AudioManager.instance.Play("Click");
    }

    public void RestartGame()
    {
        // timeScale and gameIsPaused are static and survive scene loads, so both are reset before
        // loading, or the next scene would start frozen or flagged paused.
        Time.timeScale = 1f;
        AudioManager.instance.Play("Click");
        gameIsPaused = false;
        
        ll.LoadLevel(SceneManager.GetActiveScene().name);
        
    }

    public void MenuGame()
    {
        Time.timeScale = 1f;
        AudioManager.instance.Play("Click");
        gameIsPaused = false;

        ll.LoadLevel("Upgrade");

    }
}
