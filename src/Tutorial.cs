/*
 * Pauses play with timeScale 0 and the PauseUI flag while a tutorial panel is open. Start opens
 * panel 0 and stores Tutorial as 1, and CloseTutorial resumes play.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject[] tutorialGameObjects;
    void Start()
    {
        Time.timeScale = 0;
        PauseUI.gameIsPaused = true;
        tutorialGameObjects[0].SetActive(true);
        PlayerPrefs.SetInt("Tutorial",1);
    }
    void Update()
    {
        
    }
    public void CloseTutorial()
    {
        Time.timeScale = 1;
        PauseUI.gameIsPaused = false;
    }
    public void ActivateTutorial(int tuNo)
    {
        Time.timeScale = 0;
        PauseUI.gameIsPaused = true;
        tutorialGameObjects[tuNo].SetActive(true);
    }
    public void NewTutorial()
    {
        Time.timeScale = 0;
    }
}
