/*
 * Runs one texture tile in a shop. Each tile shows a preview and price, and it hides its price
 * overlay once the texture is owned, either by the inspector flag or by the saved
 * "TextureUnlocked<n>" key. While its number equals the saved "Texture" preference, the tile
 * writes its texture into the referenced player material, shows its border and scales up by 1.1.
 * All state lives in PlayerPrefs and is read every frame, so a purchase or selection from any tile
 * shows on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerTexture : MonoBehaviour
{
    [Header("Texture Setting")]
    public Image textureImage;
    public Material playerTexture;
    public Texture2D selectedTexture;
    public GameObject border;
    public int textureValue;
    public Transform parent;

    [Header("Color Buyer")]
    public bool isUnlocked;
    public TextMeshProUGUI colorCostText;
    public int textureCostValue;
    public GameObject tcGO, particle;

    void Start()
    {
        if (!isUnlocked)
        {
            // Only tiles not flagged as unlocked get a preview sprite built from the whole texture
            // with a centred pivot. Tiles flagged unlocked keep the image they already have.
            textureImage.overrideSprite = Sprite.Create(selectedTexture, new Rect(0, 0, selectedTexture.width, selectedTexture.height), new Vector2(0.5f, 0.5f));
            textureImage.color = Color.white;
        }

        if (isUnlocked || PlayerPrefs.GetInt("TextureUnlocked" + textureValue.ToString(), 0) == 1)
        {
            tcGO.SetActive(false);
        }
        colorCostText.text = textureCostValue.ToString();
    }

    void Update()
    {
        if (isUnlocked || PlayerPrefs.GetInt("TextureUnlocked" + textureValue.ToString(), 0) == 1)
        {
            tcGO.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Texture", 1) == textureValue)
        {
            // The selected tile writes its texture into the material on every frame. Because the
            // default is 1, tile 1 is the choice before anything is saved.
            playerTexture.mainTexture = selectedTexture;
            border.SetActive(true);
            parent.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            border.SetActive(false);
            parent.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void SelectTexture()
    {
        PlayerPrefs.SetInt("Texture", textureValue);
        AudioManager.instance.Play("Select");
    }

    public void BuyTexture()
    {
        // If the saved balance covers the price, the cost is subtracted, the texture is marked
        // owned and selected at once, and NPT goes up by one.
        if (textureCostValue <= PlayerPrefs.GetInt("TotalCoin"))
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - textureCostValue);
            PlayerPrefs.SetInt("TextureUnlocked" + textureValue.ToString(), 1);
            PlayerPrefs.SetInt("Texture", textureValue);
            PlayerPrefs.SetInt("NPT", PlayerPrefs.GetInt("NPT") + 1);
            Instantiate(particle, transform.position, Quaternion.identity);
            AudioManager.instance.Play("Buy");
        }
        else
        {
            MoreCoinPopup.MoreCoinPopupAppear();
        }
    }
}
