/*
 * A behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class UnlockColor : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
}
