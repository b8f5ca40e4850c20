using UnityEngine;

/// <summary>
/// Saw that bobs vertically around its start height and spins once the camera comes near.
/// </summary>
public class Saw : MonoBehaviour
{
    public Vector3 speed;
    private bool start, movePositive = true;

    public float distance, ocsillationSpeed, offset;
    private float startY, yChecker;
    private Transform thisTransform;

    private void Start()
    {
        startY = transform.position.y;
        thisTransform = transform;
    }

    private void Update()
    {
        // offset shifts the bob band: it spans -distance-offset to distance-offset about startY.
        yChecker = thisTransform.position.y - startY + offset;

        if (movePositive)
        {
            thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y + Time.deltaTime * ocsillationSpeed, thisTransform.position.z);
        }
        else if (!movePositive)
        {
            thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y - Time.deltaTime * ocsillationSpeed, thisTransform.position.z);
        }

        // Direction flips only after passing the bound, so it can overshoot by one frame's step.
        if (yChecker >= distance)
        {
            movePositive = false;
        }
        else if (yChecker <= -distance)
        {
            movePositive = true;
        }
    }

    void FixedUpdate()
    {
        if (!start)
        {
            // Each physics step while inactive schedules another CheckR 1.5 s later; only the
            // first one that finds the camera near starts the saw.
            Invoke("CheckR", 1.5f);
        }

        if (start)
        {
            thisTransform.Rotate(speed * 0.01f);
        }
    }

    void CheckR()
    {
        if (!start && Camera.main.transform.position.x > thisTransform.position.x - 80f)
        {
            start = true;
            // The saw sound plays once, when the saw starts.
            AudioManager.instance.Play("Saw");
        }
    }
}
