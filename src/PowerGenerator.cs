/*
 * Scatters power-up prefabs along x ahead of the camera. Start lays out noOfPowerUps items
 * beginning at offSet, each one a random minX–maxX step further along and at a random height
 * within ±levelHeight. Update appends another batch whenever the camera comes within 20 units of
 * the last spawn point, continuing from where spawnPosition stopped.
 */
using UnityEngine;

public class PowerGenerator : MonoBehaviour
{
    public GameObject[] PowerUps;
    private Vector3 spawnPosition;
    public int[] platformLengther;
    public int offSet = 100;
    public int noOfPowerUps = 200;
    public float levelHeight = 3f, minX = 5f, maxX = 15f;

    // Start is called before the first frame update
    void Start()
    {
        spawnPosition = new Vector3();
        spawnPosition.x = offSet;
        for (int i = 0; i < noOfPowerUps; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = Random.Range(-levelHeight, levelHeight);
            // The first three spawns draw only from indices 0–2. Later spawns draw from 0 up to
            // platformLengther[0], with the upper bound excluded.
            if (i < 3)
            {
                Instantiate (PowerUps[Random.Range(0, 3)], spawnPosition, Quaternion.identity);
            }
            else if (i >= 3)
            {
                Instantiate(PowerUps[Random.Range(0, platformLengther[0])], spawnPosition, Quaternion.identity);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Camera.main.transform.position.x > spawnPosition.x - 20f)
        {
            GenerateMore();
        }
    }

    public void GenerateMore()
    {
        for (int i = 0; i < noOfPowerUps; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = Random.Range(-levelHeight, levelHeight);
            // Batches after the first draw from indices below platformLengther[1].
            Instantiate(PowerUps[Random.Range(0, platformLengther[1])], spawnPosition, Quaternion.identity);
        }
    }
}
