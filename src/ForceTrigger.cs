/*
 * Pushes the Player object's Rigidbody2D by the force vector whenever a Player-tagged collider
 * enters this trigger.
 */
using UnityEngine;

public class ForceTrigger : MonoBehaviour
{
    public Vector2 force;

    private Rigidbody2D playerRB;
    

    void Start()
    {
        playerRB = FindObjectOfType<Player>().GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Looked up again on every entry, so the push goes to whichever Player exists at that
        // moment.
        playerRB = FindObjectOfType<Player>().GetComponent<Rigidbody2D>();
        if (collision.gameObject.tag == "Player")
        {
            playerRB.AddForce(force);
            Debug.Log("Hit");
        }
    }
}
