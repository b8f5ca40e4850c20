/*
 * Builds an endless level by placing box prefabs further along x as the camera moves forward.
 * Start places the first easy box at firstBoxPos; after that each frame schedules CheckCamera,
 * which adds one box distanceBtwBox further on whenever the camera has passed the last spawn x.
 * Boxes added this way come first from the easy pool, then the medium pool, then a weighted mix of
 * all three. previousBoxNo holds the last recorded index, and the easy and medium pickers reroll
 * when they draw it again.
 */
using UnityEngine;

public class LevelGeneratorAdvance : MonoBehaviour
{
    public Transform camera;


    [Header("ObjectsLogic")]
    public int maxOfEasyBoxes;
    public int maxOfMediumBoxes;
    public int maxOfHardBoxes;
    public int maxOfVeryHardBoxes;

    [Header("LevelRandomizer")]
    public float distanceBtwBox;
    public float firstBoxPos;
    public bool randInEas;
    public bool randInMed;

    [Header("Prefabs")]
    public GameObject[] easyBoxes;
    public GameObject[] mediumBoxes;
    public GameObject[] hardBoxes;
    public GameObject[] veryHardBoxes;

    Vector3 spawnPos;

    int noOfBox;

    /// <summary>
    /// Starts at 100, so the first pick is rerolled only if a pool holds more than 100 prefabs.
    /// </summary>
    int previousBoxNo = 100;

    // Start is called before the first frame update
    void Start()
    {
        spawnPos.x = firstBoxPos;
        spawnPos.y = 1;

        SpawnEasyBox();
    }

    // Update is called once per frame
    void Update()
    {
        // Queues another delayed CheckCamera every frame, so checks run continually, each half a
        // second after the frame that queued it.
        Invoke("CheckCamera",0.5f);
    }

    void CheckCamera()
    {
        // Only one box is added per check, so a camera far ahead catches up over several checks.
        if(camera.transform.position.x > spawnPos.x)
        {
            SpawnMoreBox();
        }
    }

    void SpawnMoreBox()
    {
        // x moves before a pool is chosen, so the first box added here sits at firstBoxPos +
        // distanceBtwBox.
        spawnPos.x += distanceBtwBox;
        // noOfBox counts only boxes added here, not the one from Start; with 5 easy and 3 medium
        // maxima, counts 0-4 use easy, 5-7 medium and 8 onward the mixed picker.
        if (noOfBox < maxOfEasyBoxes)
        {
            SpawnEasyBox();
        }

        else if( noOfBox < maxOfEasyBoxes + maxOfMediumBoxes)
        {
            SpawnMediumBox();
        }

        else
        {
            SpawmMoreNewBox();
        }
        noOfBox++;
    }

    void SpawnEasyBox()
    {
        int random = Random.Range(0, easyBoxes.Length);

        // A pick equal to previousBoxNo is rerolled by calling again, unless the pool has one prefab.
        if (previousBoxNo == random && easyBoxes.Length > 1)
        {
            SpawnEasyBox();
        }

        else
        {
            if (randInEas == false)
            {
                Instantiate(easyBoxes[random], spawnPos, Quaternion.identity);
                previousBoxNo = random;
            }

            else
            {
                // Range spans 0 to length + 3; with 5 easy prefabs, 0-4 keep an easy box, 5-7 take
                // a medium box and 8 a hard box.
                random = Random.Range(0, easyBoxes.Length + 4);

                if(random >= easyBoxes.Length && random <= easyBoxes.Length + 2)
                {
                    int random2 = Random.Range(0, mediumBoxes.Length);

                    Instantiate(mediumBoxes[random2], spawnPos, Quaternion.identity);

                    previousBoxNo = random2;
                }

                else if(random > easyBoxes.Length + 2)
                {
                    int random2 = Random.Range(0, hardBoxes.Length);

                    Instantiate(hardBoxes[random2], spawnPos, Quaternion.identity);
                }

                else
                {
                    Instantiate(easyBoxes[random], spawnPos, Quaternion.identity);
                }
            }

        }
    }

    void SpawnMediumBox()
    {
        int random = Random.Range(0, mediumBoxes.Length);

        // Same reroll as the easy picker, compared against the same previousBoxNo.
        if (previousBoxNo == random && mediumBoxes.Length > 1)
        {
            SpawnMediumBox();
        }

        else
        {
            if (randInMed == false)
            {
                Instantiate(mediumBoxes[random], spawnPos, Quaternion.identity);
                previousBoxNo = random;
            }

            else
            {
                // Range spans 0 to length + 6; with 4 medium prefabs, 0-3 keep a medium box, 4-7
                // take an easy box and 8-10 a hard box.
                random = Random.Range(0, mediumBoxes.Length + 7);

                if (random >= mediumBoxes.Length && random <= mediumBoxes.Length + 3)
                {
                    int random2 = Random.Range(0, easyBoxes.Length);

                    Instantiate(easyBoxes[random2], spawnPos, Quaternion.identity);
                }

                else if (random > mediumBoxes.Length + 3)
                {
                    int random2 = Random.Range(0, hardBoxes.Length);

                    Instantiate(hardBoxes[random2], spawnPos, Quaternion.identity);
                }

                else
                {
                    Instantiate(mediumBoxes[random], spawnPos, Quaternion.identity);
                    previousBoxNo = random;
                }
            }

        }
    }

    void SpawmMoreNewBox()
    {
        // Values 0-3 pick medium (4 in 12), 4-8 easy (5 in 12) and 9-11 hard (3 in 12).
        int random = Random.Range(0, 12);
        if (random < 4)
        {
            int random2 = Random.Range(0, mediumBoxes.Length);

            Instantiate(mediumBoxes[random2], spawnPos, Quaternion.identity);
        }

        else if (random < 9)
        {
            int random2 = Random.Range(0, easyBoxes.Length);

            Instantiate(easyBoxes[random2], spawnPos, Quaternion.identity);
        }

        else
        {
            int random3 = Random.Range(0, hardBoxes.Length);

            Instantiate(hardBoxes[random3], spawnPos, Quaternion.identity);

        }
    }
}
