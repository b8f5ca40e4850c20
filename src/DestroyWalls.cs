/*
 * Only once, at Start, destroys every collider tagged "Wall" inside a lengthX by lengthY box
 * centred on this object, so walls that arrive later are left alone.
 */
using UnityEngine;

public class DestroyWalls : MonoBehaviour
{
    public float lengthX;
    public float lengthY;
    // Start is called before the first frame update
    void Start()
    {
        Collider2D[] rayHit = Physics2D.OverlapBoxAll(transform.position, new Vector2(lengthX, lengthY), 0);

        for (int i = 0; i < rayHit.Length; i++)
        {
            if (rayHit[i].CompareTag("Wall"))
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
