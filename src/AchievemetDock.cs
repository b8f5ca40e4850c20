/*
 * Shows the achievement toast: it fires the NewA animator trigger and displays the name stored
 * under CurrentA.
 */
using UnityEngine;
using TMPro;

public class AchievemetDock : MonoBehaviour
{
    public TextMeshProUGUI achivementName;
    public Animator anim;

    public void NewAchivement()
    {
        anim.SetTrigger("NewA");
        achivementName.text = PlayerPrefs.GetString("CurrentA");
    }
}
