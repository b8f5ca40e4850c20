/*
 * Places platforms left to right at random heights, numberofPlatform per batch. Start places the
 * first batch, and Update adds another whenever the main camera comes within 20 units of the last
 * spawn x. spawnPosition carries the running x between batches. Heights in the middle band are
 * pushed to a low or high band depending on whether the index is even. The first platforms of each
 * batch use prefab 0, and later ones pick among the first platformLengther[0] prefabs.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    public GameObject[] PlatformPrefabs;
    public int numberofPlatform = 200;

    //Position for generating the platform
    public float levelHeight = 3f;

    public float minX = 0.2f, maxX = 1.5f;

    public int[] platformLengther;

    private Vector3 spawnPosition;

    void Start()
    {
        spawnPosition = new Vector3();

        for(int i = 0; i < numberofPlatform; i ++)
        {
            //Check if it's calc below the defined height
            spawnPosition.y = Random.Range(-levelHeight, levelHeight);
            // With levelHeight 3 the band is -0.5 to 0.5; an even i then moves to -3..-0.8, an odd
            // i to 0.2..3.
            if (spawnPosition.y < levelHeight - 2.5f && spawnPosition.y > -levelHeight + 2.5f)
            {
                if(i % 2 == 0)
                {
                    spawnPosition.y = Random.Range(-levelHeight, -levelHeight + 2.2f);
                }
                else
                {
                    spawnPosition.y = Random.Range(levelHeight - 2.8f, levelHeight);
                }
            }

            if(i < 30)
            {
                spawnPosition.x += Random.Range(minX, maxX);
                // Integer Random.Range(0, 0) returns 0, so the first 30 platforms always use the
                // first prefab.
                var prefab = PlatformPrefabs[Random.Range(0, 0)];
                Instantiate(prefab, spawnPosition, prefab.transform.rotation);
            }
           
            else if (i >= 30)
            {
                // After the first 30, gaps grow by 1 unit at both ends of the range.
                spawnPosition.x += Random.Range(minX + 1, maxX + 1);
                // The integer upper bound is exclusive, so platformLengther[0] must be from 1 to
                // PlatformPrefabs.Length.
                var prefab = PlatformPrefabs[Random.Range(0, platformLengther[0])];
                Instantiate(prefab, spawnPosition, prefab.transform.rotation);
            }

        }
    }

    void Update()
    {
        // Each trigger adds a whole batch, pushing spawnPosition.x far ahead of the camera.
        if(Camera.main.transform.position.x > (spawnPosition.x - 20))
        {
            GenerateMorePlatform();
        }
    }

    void GenerateMorePlatform()
    {
        for (int i = 0; i < numberofPlatform; i++)
        {
            
           
                spawnPosition.y = Random.Range(-levelHeight, levelHeight);


            if (spawnPosition.y < levelHeight - 2.5f && spawnPosition.y > -levelHeight + 2.5f)
            {
                if (i % 2 == 0)
                {
                    spawnPosition.y = Random.Range(-levelHeight, -levelHeight + 2.2f);
                }
                else
                {
                    spawnPosition.y = Random.Range(levelHeight - 2.8f, levelHeight);
                }

            }

            

            if (i < 20)
            {
                // Both branches use the same gap range, minX + 1 to maxX + 2; only the prefab
                // choice differs.
                spawnPosition.x += Random.Range(minX + 1, maxX + 2);
                var prefab = PlatformPrefabs[Random.Range(0, 0)];
                Instantiate(prefab, spawnPosition, prefab.transform.rotation);
            }

        else if(i >= 20)
            {
                spawnPosition.x += Random.Range(minX + 1, maxX + 2);
                var prefab = PlatformPrefabs[Random.Range(0, platformLengther[0])];
                Instantiate(prefab, spawnPosition, prefab.transform.rotation);
            }
        }
    }

   
}
