/*
 * Turns on and loops a particle effect while this trigger overlaps a "Ground"-tagged collider. On
 * exit it stops looping instead of disabling the object, so the current cycle can finish.
 */
using UnityEngine;

public class PlatformParticles : MonoBehaviour
{
    public ParticleSystem particle;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Ground")
        {
            particle.gameObject.SetActive(true);
            particle.loop = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ground")

        {
            particle.loop = false;
        }
    }
}
