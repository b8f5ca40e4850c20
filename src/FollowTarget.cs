/*
 * While pm.isActive, keeps the camera 4 units ahead of pm.playerGO at height 1 and eases z toward
 * -18. The static zoomed flag is shared by every instance. When set, it holds z and pulls the
 * camera toward the last player x at zoomAmount. zoom is cleared each active frame, so its pull to
 * z -8 only acts while inactive.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    [HideInInspector]
    public static bool zoomed = false;
    public PlayerManager pm;
    public Animator anim;
    Vector3 playerPos;
    public float zoomAmount;
    [HideInInspector]
    public bool zoom;

    private void Update()
    {
        if (pm.isActive)
        {
            zoom = false;
            if (!zoomed)
            {
                transform.position = new Vector3(pm.playerGO.transform.position.x + 4, 1, Mathf.Lerp(transform.position.z, -18, 1 * Time.deltaTime));
            }
            else
            {
                transform.position = new Vector3(pm.playerGO.transform.position.x + 4, 1, transform.position.z);
            }
            playerPos = pm.playerGO.transform.position;
        }
        if (zoom)
        {
            Vector3 pos = playerPos;
            pos.z = -8f;
            // LerpUnclamped with factor deltaTime closes that fraction of the gap each frame,
            // about 1/60 at 60 fps, so the approach slows as it nears.
            transform.position = Vector3.LerpUnclamped(transform.position, pos, 1 * Time.deltaTime);
        }
        if (zoomed)
        {
            Vector3 d = playerPos;
            d.z = zoomAmount;
            d.y = 1;
            transform.position = Vector3.LerpUnclamped(transform.position, d, 2 * Time.deltaTime);
        }
    }
    public void ShakeCamera()
    {
        anim.SetTrigger("Shake");
    }
    public void ExtraShakeCamera()
    {
        anim.SetTrigger("ExtraShake");
    }
    private void FixedUpdate()
    {
    }
}
