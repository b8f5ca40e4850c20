/*
 * Stores the requested level name and triggers the "FadeOut" animation. When OnFadeComplete is
 * called, it passes the name to LevelLoader.
 */
using UnityEngine;

public class LevelChanger : MonoBehaviour
{
    public Animator animator;
    LevelLoader ll;
    private string levelName;

    private void Start()
    {
        ll = FindObjectOfType<LevelLoader>();
    }

    public void FadeToLevel (string levelToLoad)
    {
         levelName = levelToLoad;

        animator.SetTrigger("FadeOut");

    }

    public void OnFadeComplete()
    {


        ll.LoadLevel(levelName);

    }
}
