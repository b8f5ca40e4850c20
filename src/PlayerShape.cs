/*
 * Runs one shape tile in a shop. The tile shows its sprite and price, hides its price overlay once
 * the shape is owned, and enlarges and borders itself while its number matches the saved "Shape"
 * preference. Ownership, the current choice and the coin balance are kept only in PlayerPrefs and
 * read again every frame, so a purchase or selection made anywhere appears on the next Update.
 * BuyShape spends coins and selects the shape in one step, while SelectShape only changes the
 * saved choice.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerShape : MonoBehaviour
{
    [Header("Color Setting")]
    public Image shapeImage;
    public Sprite selectedShape;
    public GameObject border;
    public int shapeValue;
    public Transform parent;

    [Header("Color Buyer")]
    public bool isUnlocked;
    public TextMeshProUGUI shapeCostTest;
    public int shapeCostValue;
    public GameObject scGO, particle;

    void Start()
    {
        shapeImage.sprite = selectedShape;
        // The inspector flag and the saved "ShapeUnlocked<n>" key both count as owned. The key
        // defaults to 0, so a shape stays locked until it is bought.
        if (isUnlocked || PlayerPrefs.GetInt("ShapeUnlocked" + shapeValue.ToString(), 0) == 1)
        {
            scGO.SetActive(false);
        }
        shapeCostTest.text = shapeCostValue.ToString();
    }

    void Update()
    {
        if (isUnlocked || PlayerPrefs.GetInt("ShapeUnlocked" + shapeValue.ToString(), 0) == 1)
        {
            scGO.SetActive(false);
        }
        // With no saved choice the default is 1, so the tile with shapeValue 1 is highlighted
        // first. The selected tile also stores PlayerNO as its shapeValue minus one, so shape 3
        // writes 2.
        if (PlayerPrefs.GetInt("Shape", 1) == shapeValue)
        {
            PlayerPrefs.SetInt("PlayerNO", shapeValue - 1);
            border.SetActive(true);
            parent.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            border.SetActive(false);
            parent.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void SelectShape()
    {
        PlayerPrefs.SetInt("Shape", shapeValue);
        AudioManager.instance.Play("Select");
    }

    public void BuyShape()
    {
        // A missing TotalCoin reads as 0, so any positive price fails and opens the popup.
        if (shapeCostValue <= PlayerPrefs.GetInt("TotalCoin"))
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - shapeCostValue);
            PlayerPrefs.SetInt("ShapeUnlocked" + shapeValue.ToString(), 1);
            PlayerPrefs.SetInt("Shape", shapeValue);
            PlayerPrefs.SetInt("NPS", PlayerPrefs.GetInt("NPS") + 1);
            Instantiate(particle, transform.position, Quaternion.identity);
            AudioManager.instance.Play("Buy");
        }
        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }
}
