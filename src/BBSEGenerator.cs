/*
 * Scatters noOfEnemies enemies ahead of offsetPos at random heights within ±levelHeight. Each
 * enemy is chosen from the first three prefabs. Update adds a further batch whenever the camera
 * nears the last one placed.
 */
using UnityEngine;

public class BBSEGenerator : MonoBehaviour
{
    public GameObject[] enemies;    
    public int offsetPos = 400;
    public int noOfEnemies = 200;
    public float levelHeight = 3f;
    public float minX = 5f;
    public float maxX = 15f;

    Vector3 spawnPosition;
    public int[] platformLengther;

    // Start is called before the first frame update
    void Start()
    {
        spawnPosition = new Vector3();

        spawnPosition.x = offsetPos;
        for (int i = 0; i < noOfEnemies; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            // Float Random.Range includes both ends, so with levelHeight 3 each y falls in -3..3.
            spawnPosition.y = Random.Range(-levelHeight, levelHeight);
            if(i < 5)
            {
                // The integer Range(0, 3) yields 0, 1 or 2 whichever branch runs, so the enemies
                // array needs at least three entries.
                Instantiate(enemies[Random.Range(0, 3)], spawnPosition, Quaternion.identity);                
            }
            else if(i >= 5)
            {
                Instantiate(enemies[Random.Range(0, 3)], spawnPosition, Quaternion.identity);
            }
        }
    }

    private void Update()
    {
        // Another batch starts once the camera passes within 20 units of the last spawn x.
        if (Camera.main.transform.position.x > spawnPosition.x - 20f)
        {
            GenerateMore();
        }
    }
    void GenerateMore()
    {
        for (int i = 0; i < noOfEnemies; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = Random.Range(-levelHeight, levelHeight);
            Instantiate(enemies[Random.Range(0, 3)], spawnPosition, Quaternion.identity);
             
        }
    }
}
