/*
 * At start, copies the main texture, normal map, smoothness and metallic values from the ideal
 * material into each material in toAdd. Every renderer using those materials is affected.
 */
using UnityEngine;

public class MaterialsFilter : MonoBehaviour
{
    public Material ideal;
    public Material[] toAdd;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < toAdd.Length; i++)
        {
            toAdd[i].mainTexture = ideal.mainTexture;
            toAdd[i].SetTexture("_BumpMap", ideal.GetTexture("_BumpMap"));
            toAdd[i].SetFloat("_Glossiness", ideal.GetFloat("_Glossiness"));
            toAdd[i].SetFloat("_Metallic", ideal.GetFloat("_Metallic"));
        }
    }
}
