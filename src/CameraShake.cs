/*
 * Coroutine that shakes the camera vertically for duration seconds. It must be run with
 * StartCoroutine, because each loop step waits one frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{   
    public IEnumerator Shake(float duration, float magnitude)
    {
        Vector3 orignalPos = transform.localPosition;

        float elapsed = 0f;

        while (elapsed < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;

            // Only y is randomized within ±magnitude. x and z are copied from the world position
            // into the local position.
            transform.localPosition = new Vector3(transform.position.x, y, transform.position.z);
            elapsed += Time.deltaTime;

            yield return null;
        }
        // Ends at a fixed local y of 1, not at the saved starting position.
        transform.localPosition = new Vector3(transform.position.x, 1f, transform.position.z);
    }
}
