using UnityEngine;

/// <summary>
/// Brings in the dead panel once the run is over and records the run: attempts, its score, the high
/// score, the average score and its coins.
/// </summary>
public class DeadUI : MonoBehaviour
{
    public static bool startDeadUI = false;
    public UIPanelEffects upe;
    PlayerManager pm;
    bool recorded;

    void Awake()
    {
        // A static keeps its value across scene loads, so each run starts with it cleared.
        startDeadUI = false;
    }

    void Start()
    {
        pm = FindObjectOfType<PlayerManager>();
    }

    void Update()
    {
        if (startDeadUI && !recorded)
        {
            recorded = true;
            upe.SetToMove(1);
            upe.Active(true);

            int attempts = PlayerPrefs.GetInt("NOTP") + 1;
            // The score in metres, as the HUD shows it.
            float score = pm.score * 0.1f;
            PlayerPrefs.SetInt("NOTP", attempts);
            PlayerPrefs.SetFloat("Score" + attempts.ToString("0"), score);
            if (score > PlayerPrefs.GetFloat("HighScore"))
            {
                PlayerPrefs.SetFloat("HighScore", score);
            }
            PlayerPrefs.SetFloat("AverageS", (PlayerPrefs.GetFloat("AverageS") * (attempts - 1) + score) / attempts);
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + PlayerPrefs.GetInt("Coin"));
        }
    }
}
