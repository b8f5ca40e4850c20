/*
 * Freezes this body by making its Rigidbody2D static once it hits something tagged Ground or
 * Bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Rigidbody2D rb;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground" || collision.gameObject.tag == "Bullet")
        {
            rb.bodyType = RigidbodyType2D.Static;
        }
    }
}
