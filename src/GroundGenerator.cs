/*
 * Lays ground in two rows at heights yPos1 and yPos2. It starts at x = 210 in Awake, then adds a
 * pair 150 units further each time the main camera passes 55 units beyond the last spawn x.
 */
using UnityEngine;

public class GroundGenerator : MonoBehaviour
{
    public GameObject ground;
    public float yPos1, yPos2;
    Vector3 spawnPos;

    private void Awake()
    {
        spawnPos = new Vector3();
        spawnPos.x = 210;
        spawnPos.y = yPos1;
        Instantiate(ground, spawnPos, Quaternion.identity);
        spawnPos.y = yPos2;
        Instantiate(ground, spawnPos, Quaternion.identity);
    }

    void Update()
    {
        // For example, with the last pair at x = 210 the next pair spawns once the camera x
        // exceeds 265.
        if (Camera.main.transform.position.x > (spawnPos.x + 75 - 20))
        {
            SpawnMoreGround();
        }
    }

    void SpawnMoreGround()
    {
        spawnPos.x += 150;
        spawnPos.y = yPos1;
        Instantiate(ground, spawnPos, Quaternion.identity);
        spawnPos.y = yPos2;
        Instantiate(ground, spawnPos, Quaternion.identity);
    }
}
