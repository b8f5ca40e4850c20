/*
 * Places enemy prefabs at the fixed height levelHeight, starting at offsetPos and moving a random
 * minX–maxX step along x for each one. Update appends another batch of noOfEnemies once the camera
 * is within 20 units of the last position.
 */
using UnityEngine;

public class RocketGenerator : MonoBehaviour
{
    public GameObject[] enemies;
    private Vector3 spawnPosition;
    public int[] platformLengther;
    public int offsetPos = 600;
    public int noOfEnemies = 200;
    public float levelHeight = 3f, minX = 5f, maxX = 15f;

    void Start()
    {
        spawnPosition = new Vector3();
        spawnPosition.x = offsetPos;
        for (int i = 0; i < noOfEnemies; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = levelHeight;
            // The first five enemies always use prefab 0, because Random.Range(0, 0) returns 0.
            // After that, any index below platformLengther[0] can be picked.
            if (i < 5)
            {
                Instantiate(enemies[Random.Range(0, 0)], spawnPosition, Quaternion.identity);
            }
            else if (i >= 5)
            {
                Instantiate(enemies[Random.Range(0, platformLengther[0])], spawnPosition, Quaternion.identity);
            }
        }
    }

    void Update()
    {
        if (Camera.main.transform.position.x > spawnPosition.x - 20f)
        {
            GenerateMore();
        }
    }

    public void GenerateMore()
    {
        for (int i = 0; i < noOfEnemies; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = levelHeight;
            Instantiate(enemies[Random.Range(0, platformLengther[0])], spawnPosition, Quaternion.identity);
        }
    }
}
