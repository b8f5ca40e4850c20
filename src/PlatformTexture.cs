/*
 * Shop entry for one platform texture, keyed by textureValue. It shows a preview and price and
 * hides the price object once the texture is unlocked. Every frame, if it matches the stored
 * "PlatformTexture", it writes its texture, normal map, smoothness and metallic into the shared
 * platform material and highlights itself. BuyTexture spends "TotalCoin" to unlock and select it,
 * adds one to "NLT", spawns a particle and plays a sound. If coins are short, it opens the
 * more-coins popup instead.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlatformTexture : MonoBehaviour
{
    [Header("Texture Setting")]
    public Image textureImage;
    public Material platformTexture;
    public Texture2D selectedTexture;
    public Texture normalMap;
    public GameObject border;
    public int textureValue;
    public Transform parent;

    [Header("Floats")]
    [Range(0, 1)]
    public float metallic;
    [Range(0, 1)]
    public float smoothness;

    [Header("Color Buyer")]
    public bool isUnlocked;
    public TextMeshProUGUI colorCostText;
    public int textureCostValue;
    public GameObject tcGO;
    public GameObject particle;

    // Start is called before the first frame update
    void Start()
    {
        if (isUnlocked == false)
        {
            // Builds a preview sprite covering the whole texture with a centred pivot, for entries
            // not unlocked by default.
            textureImage.overrideSprite = Sprite.Create(selectedTexture, new Rect(0.0f, 0.0f, selectedTexture.width, selectedTexture.height), new Vector2(0.5f, 0.5f));
            textureImage.color = Color.white;
        }

        if (isUnlocked == true || PlayerPrefs.GetInt("PlatformTextureUnlocked" + textureValue.ToString(), 0) == 1)
        {
            tcGO.SetActive(false);
        }
        colorCostText.text = textureCostValue.ToString();

    }

    // Update is called once per frame
    void Update()
    {

        if (isUnlocked == true || PlayerPrefs.GetInt("PlatformTextureUnlocked" + textureValue.ToString(), 0) == 1)
        {
            tcGO.SetActive(false);
        }

        // With nothing saved, the entry whose textureValue is 1 counts as selected.
        if (PlayerPrefs.GetInt("PlatformTexture",1) == textureValue)
        {

            platformTexture.mainTexture = selectedTexture;
            // "_BumpMap", "_Glossiness" and "_Metallic" are Unity Standard shader property names.
            platformTexture.SetTexture("_BumpMap", normalMap);
            platformTexture.SetFloat("_Glossiness", smoothness);
            platformTexture.SetFloat("_Metallic", metallic);
            border.SetActive(true);
            parent.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            border.SetActive(false);
            parent.localScale = new Vector3(1, 1, 1);
        }
    }

    public void SelectTexture()
    {
        PlayerPrefs.SetInt("PlatformTexture", textureValue);
        AudioManager.instance.Play("Select");

    }

    public void BuyTexture()
    {
        if(textureCostValue <= PlayerPrefs.GetInt("TotalCoin"))
        {
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") - textureCostValue);
            PlayerPrefs.SetInt("PlatformTextureUnlocked" + textureValue.ToString(), 1);
            PlayerPrefs.SetInt("PlatformTexture", textureValue);
            // "NLT" goes up by one on each successful purchase.
            PlayerPrefs.SetInt("NLT", PlayerPrefs.GetInt("NLT") + 1);
            Instantiate(particle, transform.position, Quaternion.identity);
            AudioManager.instance.Play("Buy");
        }
        else
        {
            // Runs when "TotalCoin" is below the cost; no coins are taken.
            MoreCoinPopup.MoreCoinPopupAppear();
        }

    }
}
