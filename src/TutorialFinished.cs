/*
 * Activates tfUI when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class TutorialFinished : MonoBehaviour
{
    public GameObject tfUI;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            tfUI.SetActive(true);
        }
    }
}
