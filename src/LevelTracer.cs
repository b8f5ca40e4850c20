/*
 * Draws a red wire box of size levelArea at this object's position in the scene view.
 */
using UnityEngine;

public class LevelTracer : MonoBehaviour
{
    public Vector3 levelArea;

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, levelArea);
    }
}
