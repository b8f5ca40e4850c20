/*
 * Slides one panel at a time, chosen with SetToMove. Active(true) moves it to its parent's local
 * origin, and Active(false) moves it back to the world position recorded at Start. Unscaled time
 * keeps it moving while timeScale is 0.
 */
using UnityEngine;

public class UIPanelEffects : MonoBehaviour
{
    public RectTransform[] panels;
    public float time;
    public Vector3[] initialPoses;
    bool moveOn;//if its in target pos
    int toMove;//for telling on which gameobject effect is applied
    private void Start()
    {
        // initialPoses must already hold at least as many slots as the panels it records, since
        // only existing entries are filled.
        for (int i = 0; i < initialPoses.Length; i++)
        {
            initialPoses[i] = panels[i].position;
        }
    }
    void Update()
    {
        if(moveOn)
        {
            panels[toMove].localPosition = Vector3.Lerp(panels[toMove].localPosition, new Vector3(0, 0, 0), time * Time.unscaledDeltaTime);
        }
        else
        {
            panels[toMove].position = Vector3.Lerp(panels[toMove].position, initialPoses[toMove], time * Time.unscaledDeltaTime);
        }
    }
    public void Active(bool tf)
    {
        moveOn = tf;
    }
    public void SetToMove(int panelNo)
    {
        toMove = panelNo;
    }
}
