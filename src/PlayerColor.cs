/*
 * One color swatch in a shop. It shows its color and price, hides the price once the color is
 * owned, and each frame compares its colorValue with the saved Color choice to highlight itself
 * and write its color into the shared player material. Buying spends TotalCoin and selects the
 * color at once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerColor : MonoBehaviour
{
    [Header("Color Setting")]
    public Image colorImage;
    public Material playerColor;
    public Color selectedColor;
    public GameObject border;
    public int colorValue;
    public Transform parent;

    [Header("Color Buyer")]
    public bool isUnlocked;
    public TextMeshProUGUI colorCostText;
    public int colorCostValue;
    public GameObject ccGO;
    public GameObject particle;


    private void Start()
    {
        colorImage.color = selectedColor;
        if (isUnlocked || PlayerPrefs.GetInt("ColorUnlocked" + colorValue.ToString(), 0) == 1)
        {
            ccGO.SetActive(false);
        }
        colorCostText.text = colorCostValue.ToString();
    }
    private void Update()
    {
        // Rechecked every frame, so the price hides as soon as BuyColor unlocks the color.
        if (isUnlocked || PlayerPrefs.GetInt("ColorUnlocked" + colorValue.ToString(), 0) == 1)
        {
            ccGO.SetActive(false);
        }
        // Color defaults to 1, so the swatch with colorValue 1 is selected on a fresh install.
        if (PlayerPrefs.GetInt("Color", 1) == colorValue)
        {
            playerColor.color = selectedColor;
            border.SetActive(true);
            parent.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            border.SetActive(false);
            parent.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    public void SelectColor()
    {
        PlayerPrefs.SetInt("Color", colorValue);
        AudioManager.instance.Play("Select");
    }
    public void BuyColor()
    {
        // A cost equal to the balance is allowed. With 100 coins, a 100-coin color can be bought,
        // leaving 0.
        if (colorCostValue <= PlayerPrefs.GetInt("TotalCoin"))
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - colorCostValue);
            PlayerPrefs.SetInt("ColorUnlocked" + colorValue.ToString(), 1);
            PlayerPrefs.SetInt("Color", colorValue);
            PlayerPrefs.SetInt("NPC", PlayerPrefs.GetInt("NPC") + 1);
            Instantiate(particle, transform.position, Quaternion.identity);
            AudioManager.instance.Play("Buy");
        }
        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }
}
