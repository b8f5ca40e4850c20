using UnityEngine;

public class TutorialCheckPoint : MonoBehaviour
{
    float tempTime = 1;
    /// <summary>
    /// A lerp factor of 1 jumps straight to the target, so time changes at once to half speed
    /// inside the checkpoint and back to normal on leaving. Only the checkpoint holding the player
    /// overrides any other timeScale while they differ.
    /// </summary>
    void Update()
    {
        if(tempTime != 1 && Time.timeScale != tempTime)
        {
            Time.timeScale = Mathf.Lerp(Time.timeScale, tempTime, 1f);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            tempTime= 0.5f;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            tempTime = 1;
            Time.timeScale = tempTime;
        }
    }
}
