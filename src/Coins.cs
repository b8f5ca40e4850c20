using UnityEngine;
using TMPro;
/// <summary>
/// Shows the saved coin count, moving the on-screen number toward it at 10 coins per second.
/// </summary>
public class Coins : MonoBehaviour
{
    public TextMeshProUGUI coinValue;
    float coinTempValue;
    // Start is called before the first frame update
    void Start()
    {
        coinTempValue = PlayerPrefs.GetInt("Coin");
    }

    // Update is called once per frame
    void Update()
    {
        coinValue.text = coinTempValue.ToString("0");
        // The displayed value stays a float so the per-frame steps add up; ToString("0") rounds it
        // for display.
        if (PlayerPrefs.GetInt("Coin") > coinTempValue)
        {
            coinTempValue += Time.deltaTime * 10;
        }
        else if (PlayerPrefs.GetInt("Coin") < coinTempValue)
        {
            coinTempValue -= Time.deltaTime * 10;
        }
    }
}
