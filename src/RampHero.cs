/*
 * Clears objects around itself in two ways. Check looks in a lengthX by lengthY box, offset from
 * the start position, and destroys colliders tagged toDestroy. Separately, any object tagged Wall
 * that collides with this one is destroyed.
 */
using UnityEngine;

public class RampHero : MonoBehaviour
{
    private Vector3 transPos;
    public float lengthX, lengthY, offSetX, offSetY;
    public string toDestroy;

    private void Start()
    {
        // The box centre is fixed at Start and does not follow later movement.
        transPos = new Vector3(transform.position.x + offSetX, transform.position.y + offSetY, transform.position.z);
    }

    void Update()
    {
        // Each frame schedules another Check for two seconds later.
        Invoke("Check", 2f);
    }

    void Check()
    {
        Collider2D[] cols = Physics2D.OverlapBoxAll(transPos, new Vector2(lengthX, lengthY), 0f);
        for (int i = 0; i < cols.Length; i++)
        {
            for (int j = 0; j < toDestroy.Length; j++)
            {
                if (cols[i].gameObject.tag == toDestroy)
                {
                    Destroy(cols[i].gameObject);
                }
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall")
        {
            Destroy(collision.gameObject);
        }
    }
}
