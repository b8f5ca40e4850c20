/*
 * On wake, spawns one randomly chosen prefab from objects at this position as a child. In the
 * editor, a red box marks the spawning area.
 */
using UnityEngine;

public class SpawnObject : MonoBehaviour
{
    public Vector3 offset;
    public GameObject[] objects;
    public Vector3 maxSpawningArea;

    private void Awake()
    {
        // The upper bound is excluded, so with 3 prefabs index is 0, 1 or 2.
        int index = Random.Range(0, objects.Length);

        GameObject obstacle = Instantiate(objects[index], transform.position, Quaternion.identity);
        obstacle.transform.parent = transform;
    }
    private void OnDrawGizmosSelected()
    {
    }

    #region Gizmos
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position + offset, maxSpawningArea);// just to view where is the area of spawning
    }
    #endregion
}
