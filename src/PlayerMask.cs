/*
 * Spawns a spriteMask copy at this object's position, with the prefab's local rotation, on every
 * frame any trigger collider enters or stays.
 */
using UnityEngine;

public class PlayerMask : MonoBehaviour
{
    public GameObject spriteMask;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Instantiate(spriteMask, transform.position, spriteMask.transform.localRotation);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        Instantiate(spriteMask, transform.position, spriteMask.transform.localRotation);
    }
}
