using UnityEngine;

/// <summary>
/// Pulses a transform between normalSize and maxSize, waiting gapTime between pulses after an
/// initial startDelay.
/// </summary>
public class UIEffects : MonoBehaviour
{
    // Script for th start game button
    public Vector3 maxSize;
    public Vector3 normalSize;
    public float gapTime;
    public float startDelay;
    public float speed;
    public bool noGap;
    public Transform scale;
    private float tempGapTime;
    private float tempStartDealy;
    private bool increasing;
    private bool decreasing;
    private void Start()
    {
        if(noGap)
        {
            // Starting the counter at gapTime lets the first pulse begin without waiting.
            tempGapTime = gapTime;//we are setting tempgaptime to gaptime because we dont want a gap in between scaling
        }
    }
    void Update()
    {
        if(tempStartDealy >= startDelay)//startdelay counter
        {
            if (!increasing && !decreasing)//cuz time is dec or inc it stops the timer
            {
                tempGapTime += Time.unscaledDeltaTime;//unscaled cuz in start menu scene time is 0
            }

            // As it stays above zero while scaling, the gap counter only restarts once a full grow
            // and shrink cycle ends.
            if(tempGapTime >= gapTime) // gap time counter
            {
                increasing = true;
                tempGapTime = 0;
            }

            if(increasing)
            {
                // The lerp fraction is per frame, not per second, so the pulse runs faster at
                // higher frame rates.
                scale.localScale = Vector3.Lerp(scale.localScale, maxSize, speed * 0.01f);
            }

            // Lerp never reaches maxSize exactly, so the 0.02 magnitude tolerance is what ends the
            // growing phase. The same applies to the shrink check against normalSize.
            if(scale.localScale.magnitude >= maxSize.magnitude-0.02f)
            {
                decreasing = true;
                increasing = false;
            }

            if(decreasing)
            {
                scale.localScale = Vector3.Lerp(scale.localScale, normalSize, speed * 0.01f);

                if(scale.localScale.magnitude <= normalSize.magnitude + 0.02f)
                {
                    decreasing = false;
                }
            }
        }
        else
        {
            tempStartDealy += Time.unscaledDeltaTime;
        }
    }
}
