using UnityEngine;
using TMPro;

/// <summary>
/// Counts down after a revive, holding play until it ends, then resumes and hides cdGO.
/// </summary>
public class CountDown : MonoBehaviour
{
    public GameObject cdGO;
    public TextMeshProUGUI countText;
    public float countTime = 3f;
    float tempTime;
    bool counting;

    /// <summary>
    /// Starts the count; the hold begins on the next Update, so the caller can still rebind the
    /// new player while play is unpaused.
    /// </summary>
    public void ReCount()
    {
        tempTime = countTime;
        counting = true;
        countText.text = tempTime.ToString("0");
    }

    void Update()
    {
        if (counting)
        {
            PauseUI.gameIsPaused = true;
            // Unscaled time, so the count runs whatever the time scale is.
            tempTime -= Time.unscaledDeltaTime;
            countText.text = tempTime.ToString("0");
            if (tempTime <= 0f)
            {
                counting = false;
                PauseUI.gameIsPaused = false;
                cdGO.SetActive(false);
            }
        }
    }
}
