/*
 * Spawns a copy of groundParticles at this object's position each time a collider tagged Ground
 * enters its trigger.
 */
using UnityEngine;

public class GroundParticles : MonoBehaviour
{
    public GameObject groundParticles;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Ground")
        {
            Instantiate(groundParticles, transform.position, Quaternion.identity);
        }
    }
}
