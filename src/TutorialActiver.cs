/*
 * When a Player-tagged collider enters this trigger, asks the assigned Tutorial to open panel
 * tutorialNumber.
 */
using UnityEngine;

public class TutorialActiver : MonoBehaviour
{
    public int tutorialNumber;
    public Tutorial tutorial;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            tutorial.ActivateTutorial(tutorialNumber);
        }
    }
}
