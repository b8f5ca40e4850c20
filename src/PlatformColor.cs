/*
 * Shop entry for one platform color identified by colorValue. It shows its swatch and price and
 * hides the price object once the color is unlocked. Every frame, if it matches the stored
 * "PlatformColor", it applies its color to the shared platform material, shows its border and
 * enlarges itself. BuyColor spends "TotalCoin" to unlock and select the color; SelectColor only
 * selects it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlatformColor : MonoBehaviour
{
    [Header("Color Setting")]
    public Material platformColor;
    public Color selectedColor;
    public GameObject border;
    public int colorValue;
    public Transform parent;

    [Header("Color Buyer")]
    public bool isUnlocked;
    public TextMeshProUGUI colorCostText;
    public int colorCostValue;
    public GameObject ccGO;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Image>().color = selectedColor;
        if(isUnlocked == true || PlayerPrefs.GetInt("PlatformColorUnlocked" + colorValue.ToString(),0) == 1)
        {
            ccGO.SetActive(false);
        }
        colorCostText.text = colorCostValue.ToString();

    }

    // Update is called once per frame
    void Update()
    {
        if (isUnlocked == true || PlayerPrefs.GetInt("PlatformColorUnlocked" + colorValue.ToString(), 0) == 1)
        {
            ccGO.SetActive(false);
        }

        // With nothing saved, the entry whose colorValue is 1 counts as selected; all entries read
        // the same key, so only one is highlighted at a time.
        if (PlayerPrefs.GetInt("PlatformColor",1) == colorValue)
        {
            platformColor.color = selectedColor;
            border.SetActive(true);
            parent.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            border.SetActive(false);
            parent.localScale = new Vector3(1, 1, 1);
        }
    }

    public void SelectColor()
    {
        PlayerPrefs.SetInt("PlatformColor", colorValue);

    }

    public void BuyColor()
    {
        // Equal cost is allowed: 100 coins buys a 100-cost color, leaving 0.
        if(colorCostValue <= PlayerPrefs.GetInt("TotalCoin"))
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - colorCostValue);
            PlayerPrefs.SetInt("PlatformColorUnlocked" + colorValue.ToString(), 1);
            PlayerPrefs.SetInt("PlatformColor", colorValue);
        }
    }
}
