/*
 * Each frame, eases this object's local position toward finalPos.
 */
using UnityEngine;

public class UIButtonEffects : MonoBehaviour
{
    public Vector3 finalPos;//final pos
    public float time;//initla time
    public RectTransform objectTransform;
    private float tempTime;
    private void Awake()
    {
        // The rate is 30 / time. For example, time 10 moves 3 * deltaTime of the remaining gap
        // each frame.
        tempTime = 30/ time;
    }
    void Update()
    {
        transform.localPosition = Vector3.Lerp(objectTransform.localPosition,finalPos,tempTime*Time.deltaTime);//lerp animation
    }
}
