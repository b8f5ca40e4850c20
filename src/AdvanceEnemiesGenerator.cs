/*
 * Lays out enemies along x from offSetPos onward. The first three use AEnemies[0] at levelHeight1
 * and the rest are random picks at levelHeight2. Update adds another batch of noOfAE whenever the
 * camera gets near the last spawn.
 */
using UnityEngine;

public class AdvanceEnemiesGenerator : MonoBehaviour
{
    public GameObject[] AEnemies;
    public float levelHeight1;
    public float levelHeight2;
    public float offSetPos = 200f;
    public int noOfAE = 200;
    public float minX = 5f;
    public float maxX = 15f;
    public int[] platformLengther;

    Vector3 spawnPosition;

    // Start is called before the first frame update
    void Start()
    {
        spawnPosition = new Vector3();
        
        spawnPosition.x = offSetPos;
        for (int i = 0; i < noOfAE; i++)
        {            
            // x grows by a random 5 to 15 per enemy with the defaults, so the first enemy lands
            // between 205 and 215.
            spawnPosition.x += Random.Range(minX, maxX);

            if(i < 3)
            {
                spawnPosition.y = levelHeight1;
                Instantiate(AEnemies[0], spawnPosition, Quaternion.identity);
            }
            else if(i >= 3)
            {
                spawnPosition.y = levelHeight2;
                // The integer Random.Range excludes its upper bound. With platformLengther[0] = 4
                // the prefab index is 1, 2 or 3, and index 0 never appears here.
                Instantiate(AEnemies[Random.Range(1,platformLengther[0])], spawnPosition, Quaternion.identity);
            }
        }
    }

    private void Update()
    {
        // spawnPosition keeps the last spawn, so a batch is added once the camera comes within 20
        // units of it.
        if (Camera.main.transform.position.x > spawnPosition.x - 20f)
        {
            GenerateMore();
        }
    }

    void GenerateMore()
    {
        for (int i = 0; i < noOfAE; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = levelHeight2;
            Instantiate(AEnemies[Random.Range(1, platformLengther[0])], spawnPosition, Quaternion.identity);
        }
    }
}
