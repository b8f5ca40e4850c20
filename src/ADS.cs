/*
 * Raises isNOtActive when an object tagged Player collides with it; nothing here clears it.
 */
using UnityEngine;

public class ADS : MonoBehaviour
{
    public bool isNOtActive;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            isNOtActive = true;
        }
    }

}
