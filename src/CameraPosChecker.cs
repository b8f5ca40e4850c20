/*
 * Destroys this object once the main camera is more than maxCameraDistance to its right.
 */
using UnityEngine;

public class CameraPosChecker : MonoBehaviour
{
    public float maxCameraDistance = 15f;
    // Update is called once per frame
    void FixedUpdate()
    {
        // Every physics step schedules a check 5 seconds later, so removal lags the camera by
        // about that long.
        Invoke("CheckPos",5f);
    }

    void CheckPos()
    {
        if (Camera.main.transform.position.x >  transform.position.x + maxCameraDistance)
        {
            Destroy(gameObject);
        }       
    }
}
