/*
 * UI button hooks: each public method plays one named AudioManager sound, except Quit, which
 * closes the application.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    public void Pressed()
    {
        AudioManager.instance.Play("Click");
    }

    public void Upgrade()
    {
        AudioManager.instance.Play("Upgrade");
    }

    public void PanelClick()
    {
        AudioManager.instance.Play("PClick");
    }

    public void ChangeTap()
    {
        AudioManager.instance.Play("Ball");
    }

     public void Quit()
    {
        Application.Quit();
    }    
}
