/*
 * When the Player enters the trigger, the body turns Dynamic with gravityScale set to
 * acceleration. Hitting a Spike sets that gravity to the negative of acceleration.
 */
using UnityEngine;

public class PushTrigger : MonoBehaviour
{
    public float acceleration;
    public BoxCollider2D bc2;
    public Rigidbody2D rb;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rb.bodyType = RigidbodyType2D.Dynamic;
            rb.gravityScale = acceleration;                
        }
    }
    

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Spike")
        {
            // Setting -acceleration instead of negating lets repeated Spike hits keep the same
            // direction.
            rb.gravityScale = -acceleration;
        }        
    }


}
