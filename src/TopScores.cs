using UnityEngine;

public class TopScores : MonoBehaviour
{
    public float[] topScores;
    void Start()
    {
        // Scores are stored under 1-based keys "Score1" up to "Score" + NOTP; the array grows to
        // hold them all.
        System.Array.Resize(ref topScores, System.Math.Max(topScores.Length, PlayerPrefs.GetInt("NOTP")));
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
