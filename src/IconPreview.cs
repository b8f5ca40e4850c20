/*
 * On wake, builds one UI child per sprite in icons, named icon0, icon1 and so on, each with a
 * RectTransform and an Image that shows that sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconPreview : MonoBehaviour
{
    public Sprite[] icons; // icons to instantiate
    GameObject icon; // icon gameobject
    void Awake()
    {
        for(int i=0;i<icons.Length;i++)
        {
            // Instantiate the gameobjecs
            icon = new GameObject("icon" + i);
            icon.transform.SetParent(gameObject.transform);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<Image>();
            icon.GetComponent<Image>().sprite = icons[i];
        }
    }
    void Update()
    {
        
    }
}
