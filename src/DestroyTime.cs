using UnityEngine;

/// <summary>
/// Removes this object once timeToDestroy seconds have passed, counting scaled frame time.
/// </summary>
public class DestroyTime : MonoBehaviour
{
    private float tempTime;
    public float timeToDestroy = 1.5f;
    // Update is called once per frame
    void Update()
    {
        tempTime += Time.deltaTime;
        if (tempTime >= timeToDestroy)
            Destroy(gameObject);
    }
}
