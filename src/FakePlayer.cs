/*
 * Pushes the body rightward at a random speed each physics step, and the speed range widens over
 * time. A Boost trigger makes it jump, and any other trigger moves it to setPos.
 */
using UnityEngine;

public class FakePlayer : MonoBehaviour
{
    public Rigidbody2D rb;
    public float minSpeed;
    public float maxSpeed;
    public float jumpSpeed;
    public Transform setPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        rb.velocity = new Vector2(Random.Range(minSpeed, maxSpeed), rb.velocity.y);
        // Time.deltaTime inside FixedUpdate returns the fixed step, so both bounds grow by 0.1 per
        // second.
        minSpeed += Time.deltaTime * 0.1f;
        maxSpeed += Time.deltaTime * 0.1f;
    }

    public void JUMP()
    {
        rb.velocity = Vector2.zero;
        rb.AddForce(new Vector2(0, jumpSpeed));
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Boost")
        {
            JUMP();
        }
        else
        {
            transform.position = setPos.position;
        }
    }
}
