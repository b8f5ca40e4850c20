/*
 * Disables the post-processing component at start when the "PPB" preference equals 1.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class HD : MonoBehaviour
{
    public PostProcessingBehaviour ppb;
    void Start()
    {
        if (PlayerPrefs.GetInt("PPB") == 1)
        { ppb.enabled = false; }
    }

    
}
