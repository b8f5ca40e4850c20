using UnityEngine;

public class AudioMute : MonoBehaviour
{
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim.SetBool("Mute", AudioManager.instance.mute);
    }

    // Update is called once per frame
    void Update()
    {
        // Kept in step every frame since mute can change elsewhere.
        anim.SetBool("Mute", AudioManager.instance.mute);
    }

    public void Mute()
    {
        AudioManager.instance.mute = !AudioManager.instance.mute;
    }
}
