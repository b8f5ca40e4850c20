/*
 * Lays ramp prefabs in a row at the fixed height levelHeight. The row starts offset units along x,
 * and each ramp is a random minX–maxX step past the previous one. Update adds another batch of
 * numberofPlatform ramps whenever the camera is within 20 units of the last ramp.
 */
using UnityEngine;

public class RampGenerator : MonoBehaviour
{
    public GameObject[] PlatformPrefabs;
    private Vector3 spawnPosition;
    public int[] platformLengther;
    public float offset = 100f;

    public int numberofPlatform = 10;
    public float levelHeight = 3f, minX = 0.2f, maxX = 1.5f;
    // Start is called before the first frame update
    void Start()
    {
        spawnPosition = new Vector3();
        spawnPosition.x += offset;
        for (int i = 0; i < numberofPlatform; i++)
        {
            spawnPosition.y = levelHeight;
            spawnPosition.x += Random.Range(minX, maxX);
            // Random.Range(0, 0) returns 0, so the opening batch always uses the first prefab.
            var prefab = PlatformPrefabs[Random.Range(0, 0)];
            Instantiate(prefab, spawnPosition, prefab.transform.rotation);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Camera.main.transform.position.x > spawnPosition.x - 20f)
        {
            GenerateMorePlatform();
        }
    }

    void GenerateMorePlatform()
    {
        for (int i = 0; i < numberofPlatform; i++)
        {
            spawnPosition.y = levelHeight;
            spawnPosition.x += Random.Range(minX, maxX);
            // Later batches pick from prefab indices below platformLengther[1].
            var prefab = PlatformPrefabs[Random.Range(0, platformLengther[1])];
            Instantiate(prefab, spawnPosition, prefab.transform.rotation);
        }
    }
}
