/*
 * At Start, runs a single check that removes every object whose collider lies in a lengthX by
 * lengthY box around this object and whose tag appears in toDestroy. When the object is selected
 * in the editor, a gizmo draws the same box.
 */
using UnityEngine;

public class StartDestroyer : MonoBehaviour
{
    public float lengthX, lengthY;
    public string[] toDestroy;
    private bool finish;

    private void Start()
    {
        Check();
    }

    void Check()
    {
        Collider2D[] cols = Physics2D.OverlapBoxAll(transform.position, new Vector2(lengthX, lengthY), 0f);
        for (int i = 0; i < cols.Length; i++)
        {
            for (int j = 0; j < toDestroy.Length; j++)
            {
                // Tags must match exactly, and an empty toDestroy removes nothing.
                if (cols[i].gameObject.tag == toDestroy[j])
                {
                    Destroy(cols[i].gameObject);
                }
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawWireCube(transform.position, new Vector3(lengthX, lengthY, 0));
    }
}
