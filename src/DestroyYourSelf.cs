/*
 * Destroys colliders whose tag is in objectToDestroy within a box around the position cached at
 * Start. It scans once at Start and again on each collision with anything not tagged Player.
 */
using UnityEngine;

public class DestroyYourSelf : MonoBehaviour
{
    public float lengthX;
    public float lengthY;
    public string[] objectToDestroy;
    Vector3 transPos;
    // Start is called before the first frame update
    void Start()
    {
        // Because the centre is cached, later movement does not shift the scan box, while the
        // gizmo draws at the current position.
        transPos = transform.position;
        Check();
    }
    void Check()
    {
        Collider2D[] rayHit = Physics2D.OverlapBoxAll(transPos, new Vector2(lengthX, lengthY), 0);

       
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
        if (collision.gameObject.tag != "Player")
        {
            Check();
        }
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(transform.position, new Vector3(lengthX, lengthY, 0));
    }
}
