/*
 * On Start, the wall logs its y and destroys itself if that y lies strictly between minY and maxY.
 * Walls at exactly either bound stay.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    public float minY;
    public float maxY;
    void Start()
    {
        if(transform.position.y > minY)
        {
            if(transform.position.y < maxY)
            {
                Debug.Log(transform.position.y);
                Destroy(gameObject);
            }
        }
    }
}
