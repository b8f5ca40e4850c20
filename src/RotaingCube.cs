/*
 * Starts rotating by speed × 0.01 per frame once the camera is within 80 units to its left. This
 * is checked at Start and then again after a 1.5 s delay.
 */
using UnityEngine;

public class RotaingCube : MonoBehaviour
{
    public Vector3 speed;
    private bool start;

    private void Start()
    {
        CheckR();
    }

    void Update()
    {
        if (!start)
        {
            Invoke("CheckR", 1.5f);
        }

        if (start)
        {
            transform.Rotate(speed * 0.01f);
        }
    }

    void CheckR()
    {
        if (Camera.main.transform.position.x > transform.position.x - 80f)
        {
            start = true;
        }
    }
}
