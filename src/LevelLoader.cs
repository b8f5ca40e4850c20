/*
 * Loads a scene asynchronously behind a loading screen, showing progress on a slider and as
 * percentage text. Update refreshes the static isLoading flag every frame from whether that screen
 * is showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class LevelLoader : MonoBehaviour
{
    public static bool isLoading = false;
    public GameObject loadingScreen;
    public Slider slider;
    public TextMeshProUGUI progressText;

    public void LoadLevel (string levelName)
    {
        StartCoroutine(LoadAsyncronously(levelName));
    }

    private void Update()
    {
        if (loadingScreen.activeInHierarchy)
            isLoading = true;
        else
            isLoading = false;
    }

    IEnumerator LoadAsyncronously(string levelName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);


        loadingScreen.SetActive(true);

        while (!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so it is rescaled to
            // 0–1: 0.45 becomes 0.5 and shows "50%".
            float progress = Mathf.Clamp01(operation.progress / 0.9f);


            slider.value = progress;
            progressText.text = (progress * 100).ToString("0") + "%";

            yield return null;
        }


    }
}
