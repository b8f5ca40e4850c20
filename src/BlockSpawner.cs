using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a spawn loop only while the player is inside this trigger.
/// </summary>
public class BlockSpawner : MonoBehaviour
{
    public GameObject block;
    public float time;
    
    private bool startSpawning = false;

    private bool spawing;

    // Update is called once per frame  
    void Update()
    {
        // The spawing flag stops Update from starting a second coroutine while one is already
        // running.
        if(startSpawning == true && spawing == false)
        {
            spawing = true;
            StartCoroutine(SpawnObjects());
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            startSpawning = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The loop checks startSpawning only after each wait; a player back by then keeps
            // the same loop going.
            startSpawning = false;
        }
    }

    IEnumerator SpawnObjects()
    {
        while (startSpawning == true)
        {
            // The wait comes before the spawn, so the first block appears time seconds after
            // entry.
            yield return new WaitForSeconds(time);
            Instantiate(block, transform.position, Quaternion.identity);
            Debug.Log("Spawned");
        }
        // The loop has ended, so the next entry starts a fresh coroutine.
        spawing = false;
    }
}
