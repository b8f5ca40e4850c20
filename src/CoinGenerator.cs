using UnityEngine;

/// <summary>
/// Spawns coins along the x axis in one batch at start, then two more batches once the main camera
/// nears the last spawned coin.
/// </summary>
public class CoinGenerator : MonoBehaviour
{
    public int noOfCoins = 200;
    public GameObject[] coins;
    public float levelHeight = 3f;
    Vector3 spawnPosition;
    public float minX = 5f;
    public float maxX = 15f;
    int generation = 1;
    public int[] platformLengther;
    // Start is called before the first frame update
    void Start()
    {
        spawnPosition = new Vector3(0, 0, 0);
        for (int i = 0; i < noOfCoins; i++)
        {
            // Each coin lands 5 to 15 units right of the previous one by default, so 200 coins
            // cover about 1000 to 3000 units.
            spawnPosition.x += Random.Range(minX, maxX);
            // The float Random.Range includes both ends, so y runs from -3 to 2 with the default
            // height of 3.
            spawnPosition.y = Random.Range(-levelHeight, levelHeight - 1);
            if (i < 60)
            {
                Instantiate(coins[Random.Range(0, 0)], spawnPosition, Quaternion.identity);
            }
            else if (i >= 60)
            {
                Instantiate(coins[Random.Range(0, 0)], spawnPosition, Quaternion.identity);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once the camera is within 20 units of the last coin; generation chooses which batch
        // to spawn next.
        if (Camera.main.transform.position.x > (spawnPosition.x - 20f) && generation == 1)
        {
            GeneratMoreCoins();
           
        }
        else if (Camera.main.transform.position.x > (spawnPosition.x - 20f) && generation == 2)
        {
            GeneratMoreCoins2();
            
        }
    }

    void GeneratMoreCoins()
    {
        for (int y = 0; y < noOfCoins; y++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = Random.Range(-levelHeight, levelHeight - 1);
            // The integer Random.Range excludes its upper bound, so platformLengther[0] must be at
            // least 1 and no more than coins.Length.
            Instantiate(coins[Random.Range(0, platformLengther[0])], spawnPosition, Quaternion.identity);
            
        }
        // Switching generation stops this batch from running again on the next frame.
        generation = 2;
    }
    void GeneratMoreCoins2()
    {
        for (int y = 0; y < noOfCoins; y++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = Random.Range(-levelHeight, levelHeight - 1);
            Instantiate(coins[Random.Range(0, platformLengther[1])], spawnPosition, Quaternion.identity);
           
        }
    }
}
