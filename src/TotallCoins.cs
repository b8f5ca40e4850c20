using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coin total and eases it toward the stored value whenever purchases or rewards change
/// it elsewhere.
/// </summary>
public class TotallCoins : MonoBehaviour
{
    private float totalCoins;
    TextMeshProUGUI totalCoinsText;
    void Awake()
    {
        totalCoins = PlayerPrefs.GetInt("TotalCoin");
        totalCoinsText = GetComponent<TextMeshProUGUI>();
        totalCoinsText.text = totalCoins.ToString("0");
    }
    void Update()
    {
        if (totalCoins < PlayerPrefs.GetInt("TotalCoin"))
        {
            // Above a gap of 40 coins the step is proportional to the gap, for example a gap of
            // 400 moves 800 per second, so large changes settle in roughly the same time. Smaller
            // gaps move at a flat 40 coins per second and stop on the stored total.
            if (PlayerPrefs.GetInt("TotalCoin") - totalCoins > 40)// if the  diffrence between coin is grater than 40 it will inciease more fast
            {
                totalCoins += Time.deltaTime * ((PlayerPrefs.GetInt("TotalCoin") - totalCoins) * 2);
            }
            else
            {
                totalCoins = Mathf.Min(totalCoins + Time.deltaTime * 40, PlayerPrefs.GetInt("TotalCoin"));
            }
        }
        if (totalCoins > PlayerPrefs.GetInt("TotalCoin"))
        {
            if (totalCoins - PlayerPrefs.GetInt("TotalCoin") > 40)// if the  diffrence between coin is grater than 40 it will decrease more fast
            {
                totalCoins -= Time.deltaTime*((totalCoins - PlayerPrefs.GetInt("TotalCoin"))*2);
            }
            else
            {
                totalCoins = Mathf.Max(totalCoins - Time.deltaTime * 40, PlayerPrefs.GetInt("TotalCoin"));
            }
        }
        // Shown rounded to whole coins.
        totalCoinsText.text = totalCoins.ToString("0");
    }
}
