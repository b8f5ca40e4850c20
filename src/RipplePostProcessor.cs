/*
 * Applies a full-screen ripple. Ripple sets the strength to MaxAmount and centres it at the mouse,
 * and Update passes the strength to the material and then decays it.
 */
using UnityEngine;

public class RipplePostProcessor : MonoBehaviour
{
    public Material RippleMaterial;

    private float Amount;
    public float MaxAmount = 50.0f;

    [Range(0.0f, 1.0f)]
    public float Friction = 0.9f;

    void Update()
    {
        RippleMaterial.SetFloat("_Amount", Amount);
        // The strength decays once per frame, so with Friction 0.9 it goes 50 → 45 → 40.5.
        Amount *= Friction;
    }

    public void Ripple()
    {
        Amount = MaxAmount;
        Vector3 v = Input.mousePosition;
        RippleMaterial.SetFloat("_CenterX", v.x);
        RippleMaterial.SetFloat("_CenterY", v.y);
    }

    void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
        Graphics.Blit(src, dst, RippleMaterial);
    }
}
