/*
 * Spawns one power-up prefab again and again along x. Positions start at offSet and advance by a
 * random minX–maxX step each time, at random heights within ±levelHeight. Start places the first
 * noOfPowerUps items. Update appends another batch from the last position whenever the camera gets
 * within 20 units of it.
 */
using UnityEngine;

public class ResizeGenerator : MonoBehaviour
{
    public GameObject PowerUps;
    private Vector3 spawnPosition;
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
            Instantiate(PowerUps, spawnPosition, Quaternion.identity);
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
            Instantiate(PowerUps, spawnPosition, Quaternion.identity);
        }
    }
}
