/*
 * Each frame, shows the stored SpinNo count, which reads as 2 when nothing is stored.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TotallDiamonds : MonoBehaviour
{
    public TextMeshProUGUI spinText;
    void Update()
    {
        spinText.text = PlayerPrefs.GetInt("SpinNo", 2).ToString();
    }
}
