/*
 * Shows one randomly chosen entry of allHints in hintText when the object starts.
 */
using UnityEngine;

public class Hint : MonoBehaviour
{
    public string[] allHints;

    public TMPro.TextMeshProUGUI hintText;

    private void Start()
    {
        int random = Random.Range(0, allHints.Length);

        hintText.text = allHints[random];
    }
}
