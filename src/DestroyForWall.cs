/*
 * Scans a box offset from this object once at Start and again on each non-Player collision. A
 * collider inside with a tag from toDestroy removes this object, and any collider tagged from
 * objectToDestroy is removed.
 */
using UnityEngine;

public class DestroyForWall : MonoBehaviour
{
    public float lengthX;
    public float lengthY;
    public float offSetX;
    public float offSetY;
    public string[] toDestroy;
    public string[] objectToDestroy;
    Vector3 transPos;
    // Start is called before the first frame update
    void Start()
    {
        // The box centre is cached here, so later movement does not shift the scan area, though
        // the gizmo follows the live position.
        transPos = new Vector3(transform.position.x + offSetX, transform.position.y + offSetY, transform.position.z);
        Check();
    }
    void Check()
    {
        Collider2D[] rayHit = Physics2D.OverlapBoxAll(transPos, new Vector2(lengthX, lengthY), 0);

        for (int i = 0; i < rayHit.Length; i++)
        {
            for (int z = 0; z < toDestroy.Length; z++)
            {
                if (rayHit[i].gameObject.tag == toDestroy[z])
                {
                    // Destroy takes effect at the end of the frame, so the second loop still runs
                    // in this call.
                    Destroy(this.gameObject);
                }
            }
        }
        for (int i = 0; i < rayHit.Length; i++)
        {
            for (int z = 0; z < objectToDestroy.Length; z++)
            {
                if (rayHit[i].gameObject.tag == objectToDestroy[z])
                {
                    Destroy(rayHit[i].gameObject);
                }
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag != "Player")
        {
            Check();
        }
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(new Vector3(transform.position.x + offSetX, transform.position.y + offSetY, transform.position.z), new Vector3(lengthX, lengthY, 0));
    }
}
