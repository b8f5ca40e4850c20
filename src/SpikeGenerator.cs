/*
 * Lines spikes along x. Each spike is placed at either height[0] or height[1] and flipped by
 * setting localScale to −1 or 1 according to that height and its prefab index. Start places
 * noOfEnemies spikes from x = 0, and the first ten are always prefab 0. Update appends more
 * batches whenever the camera is within 20 units of the last spike. The scale is written on the
 * referenced prefab itself just before Instantiate, so each copy takes the scale set right before
 * it.
 */
using UnityEngine;

public class SpikeGenerator : MonoBehaviour
{
    public GameObject[] Enemies;
    public float[] height;
    private Vector3 spawnPosition;
    public int[] platformLengther;
    public int noOfEnemies = 200;

    public float minX = 5f, maxX = 15f;

    // Start is called before the first frame update
    void Start()
    {
        spawnPosition = new Vector3();
        for (int i = 0; i < noOfEnemies; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            // Random.Range(0, 2) returns 0 or 1, so only the first two entries of height are used.
            spawnPosition.y = height[Random.Range(0, 2)];
            if (i < 10)
            {
                // The float equality check holds because y was copied straight from the array. If
                // height[0] equals height[1], every spike is treated as being at the second
                // height.
                if (spawnPosition.y == height[1])
                {
                    Enemies[0].transform.localScale = new Vector3(-1f, -1f, -1f);
                }
                else
                {
                    Enemies[0].transform.localScale = new Vector3(1f, 1f, 1f);
                }
                Instantiate(Enemies[Random.Range(0, 0)], spawnPosition, Quaternion.identity);
            }
            else if (i >= 10)
            {
                // Prefab 0 is flipped at height[1], while every other prefab is flipped at
                // height[0]. For example, index 1 placed at height[0] gets scale (−1, −1, −1).
                var index = Random.Range(0, platformLengther[0]);
                if (index == 0)
                {
                    if (spawnPosition.y == height[1])
                    {
                        Enemies[index].transform.localScale = new Vector3(-1f, -1f, -1f);
                    }
                    else
                    {
                        Enemies[index].transform.localScale = new Vector3(1f, 1f, 1f);
                    }
                }
                else
                {
                    if (spawnPosition.y == height[1])
                    {
                        Enemies[index].transform.localScale = new Vector3(1f, 1f, 1f);
                    }
                    else
                    {
                        Enemies[index].transform.localScale = new Vector3(-1f, -1f, -1f);
                    }
                }
                Instantiate(Enemies[index], spawnPosition, Quaternion.identity);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Camera.main.transform.position.x > spawnPosition.x - 20f)
        {
            SpawnMoreSpikes();
        }
    }

    /// <summary>
    /// Uses the same placement as the later part of Start, with no first-ten rule, and draws the
    /// index from values below platformLengther[0].
    /// </summary>
    public void SpawnMoreSpikes()
    {
        for (int i = 0; i < noOfEnemies; i++)
        {
            spawnPosition.x += Random.Range(minX, maxX);
            spawnPosition.y = height[Random.Range(0, 2)];
            var index = Random.Range(0, platformLengther[0]);
            if (index == 0)
            {
                if (spawnPosition.y == height[1])
                {
                    Enemies[index].transform.localScale = new Vector3(-1f, -1f, -1f);
                }
                else
                {
                    Enemies[index].transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            else
            {
                if (spawnPosition.y == height[1])
                {
                    Enemies[index].transform.localScale = new Vector3(1f, 1f, 1f);
                }
                else
                {
                    Enemies[index].transform.localScale = new Vector3(-1f, -1f, -1f);
                }
            }
            Instantiate(Enemies[index], spawnPosition, Quaternion.identity);
        }
    }
}
