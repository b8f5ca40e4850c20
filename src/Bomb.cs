/*
 * When a Player-tagged object collides with it, plays the PartBlock sound, spawns deadParticle at
 * its position and destroys itself.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public GameObject deadParticle;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            AudioManager.instance.Play("PartBlock");
            Instantiate(deadParticle, transform.position, transform.localRotation);
            Destroy(gameObject);
        }
    }
}
