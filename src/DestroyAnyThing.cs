/*
 * Destroys objects whose tag is in toDestroy, both inside a box around this object and when they
 * touch it directly. The box scan runs in Start and then every LateUpdate until Check sets finish.
 * Contact callbacks can clear finish again, so LateUpdate scanning resumes. Which contacts clear
 * it differs between the collision and trigger callbacks. Each callback also runs Check itself.
 */
using UnityEngine;

public class DestroyAnyThing : MonoBehaviour
{
    public Vector3 offset;
    public float lengthX;
    public float lengthY;
    public string[] toDestroy;
    private bool finish;
    // Start is called before the first frame update
    void Start()
    {
        Check();
    }
    private void LateUpdate()
    {
        if (!finish)
        {
            Check();
        }
    }
    void Check()
    {
        // The box is centred on position plus offset, measures lengthX by lengthY and is not
        // rotated; OnDrawGizmosSelected draws the same box.
        Collider2D[] rayHit = Physics2D.OverlapBoxAll(transform.position + offset, new Vector2(lengthX, lengthY), 0);

        for (int i = 0; i < rayHit.Length; i++)
        {
            for (int z = 0; z < toDestroy.Length; z++)
            {
                if (rayHit[i].gameObject.tag == toDestroy[z])
                {
                    Destroy(rayHit[i].gameObject);
                }
                // finish becomes true once the inner loop completes for any hit collider. A scan
                // that finds at least one collider, with a non-empty toDestroy, therefore stops
                // LateUpdate scanning, while a scan that finds nothing leaves finish false.
                if(z == toDestroy.Length - 1)
                {
                    finish = true;
                }
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag != "Player")
        {
            Check();
        }
        else
        {
            // A Player contact re-enables LateUpdate scanning instead of scanning here; the Check
            // below still runs for every collision.
            finish = false;
        }
        
        
        for (int z = 0; z < toDestroy.Length; z++)
        {
            if (collision.gameObject.tag == toDestroy[z])
            {
                Destroy(collision.gameObject);
            }
        }
        Check();
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
           
        }
        else
        {
            // Any contact except Ground, the Player included, keeps scanning alive.
            finish = false;
        }

        
        for (int z = 0; z < toDestroy.Length; z++)
        {
            if (collision.gameObject.tag == toDestroy[z])
            {
                Destroy(collision.gameObject);
            }
        }
        Check();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Ground and Player leave finish as it is; any other trigger restarts scanning.
        if (collision.gameObject.tag == "Ground" || collision.gameObject.tag == "Player")
        {
           
        }
        else
        {
            finish = false;
        }
        
        
        for (int z = 0; z < toDestroy.Length; z++)
        {
            if (collision.gameObject.tag == toDestroy[z])
            {
                Destroy(collision.gameObject);
            }
        }
        Check();
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ground" || collision.gameObject.tag == "Player")
        {
            
        }
        else
        {
            finish = false;
        }
        
        
        for (int z = 0; z < toDestroy.Length; z++)
        {
            if (collision.gameObject.tag == toDestroy[z])
            {
                Destroy(collision.gameObject);
            }
        }
        Check();
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawWireCube(transform.position + offset, new Vector3(lengthX, lengthY, 0));
    }
}
