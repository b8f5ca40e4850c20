using UnityEngine;

public class TopScores : MonoBehaviour
{
    public float[] topScores;
    void Start()
    {
        // Scores are stored under 1-based keys "Score1" up to "Score" + NOTP, and the array must
        // hold at least NOTP entries.
        for (int i = 0; i < PlayerPrefs.GetInt("NOTP"); i++)// Throuhg this strore all values in topSocres
        {
            Debug.Log(PlayerPrefs.GetFloat("Score" + (i+1).ToString("0")));
            topScores[i] = PlayerPrefs.GetFloat("Score" + (i+1).ToString("0"));
        }
    }
    void Update()
    {
        
    }
}
