/*
 * Every physics step, destroys each collider tagged "Spike" inside an unrotated lengthX by lengthY
 * box centred on this object; the gizmo draws the same box.
 */
using UnityEngine;

public class DestroySpikes : MonoBehaviour
{
    public float lengthX;
    public float lengthY;
    private void FixedUpdate()
    {
        Collider2D[] rayHit = Physics2D.OverlapBoxAll(transform.position, new Vector2(lengthX, lengthY), 0);
        
        for (int i= 0; i <rayHit.Length; i++)
        {
            if (rayHit[i].CompareTag("Spike"))
            {
                Destroy(rayHit[i].gameObject);
            }
        }
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawWireCube(transform.position, new Vector3(lengthX, lengthY, 0));
    }
}
