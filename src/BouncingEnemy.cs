/*
 * Makes a ball enemy bounce. It turns Dynamic when the Player touches its trigger. It flips the
 * sign of its gravity once per landing on Ground, so it heads back the other way. It destroys Wall
 * objects when it leaves them.
 */
using UnityEngine;

public class BouncingEnemy : MonoBehaviour
{
    public Rigidbody2D rb;
    bool setted;
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The body is Dynamic once the camera x is within 40 units before this object, and Static
    /// otherwise.
    /// </summary>
    void Starter()
    {
        if (Camera.main.transform.position.x > transform.position.x - 40f)
        {
            rb.bodyType = RigidbodyType2D.Dynamic;
        }
        else
        {
            rb.bodyType = RigidbodyType2D.Static;
        }
    }

    /// <summary>
    /// Entering, staying in or leaving the trigger all switch the body to Dynamic for the Player.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rb.bodyType = RigidbodyType2D.Dynamic;
            
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rb.bodyType = RigidbodyType2D.Dynamic;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rb.bodyType = RigidbodyType2D.Dynamic;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Ground")
        {
            AudioManager.instance.Play("Ball");
            // setted keeps one ground contact from flipping gravity twice. It is cleared on any
            // collision exit.
            if (setted == false)
            {
                // Negating the scale reverses it, so 1 becomes -1 and the ball rises after hitting
                // the ground.
                rb.gravityScale = -rb.gravityScale;
                setted = true;
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        setted = false;
        if (collision.gameObject.tag == "Wall")
        {
            // The other object is destroyed, not this one.
            Destroy(collision.gameObject);
        }
    }
}
