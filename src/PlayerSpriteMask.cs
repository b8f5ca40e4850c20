/*
 * Snaps a newly spawned object's y to yPosUp if it starts above zero or to yPosDown if below. A y
 * of exactly zero is left unchanged.
 */
using UnityEngine;

public class PlayerSpriteMask : MonoBehaviour
{
    public float yPosUp, yPosDown;
    private void Start()
    {
        if(transform.position.y > 0)
        {
            transform.position = new Vector3(transform.position.x, yPosUp, transform.position.z);
        }
        else if(transform.position.y < 0)
        {
            transform.position = new Vector3(transform.position.x, yPosDown, transform.position.z);
        }
        
    }
}
