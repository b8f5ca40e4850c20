/*
 * Moves a marker along x to ten times the float saved under playerPrefsName plus 10, so a saved
 * 12.5 puts it at 135. This happens only after NOTP exceeds noOfAttempts. Once placed, the marker
 * destroys every collider inside its lengthX by lengthY box.
 */
using UnityEngine;

public class ScoreScreenPanels : MonoBehaviour
{
    public string playerPrefsName;
    public int noOfAttempts = 3;
    public float lengthX, lengthY;
    
    void Start()
    {
        if (PlayerPrefs.GetInt("NOTP") > noOfAttempts)
        {
            transform.position = new Vector3((PlayerPrefs.GetFloat(playerPrefsName) * 10f) + 10f, transform.position.y, transform.position.z);
        }
        else
        {
            gameObject.SetActive(false);
            // A hidden marker clears nothing.
            return;
        }
        // Colliders are not filtered by tag, so every collider in the box is destroyed.
        Collider2D[] cols = Physics2D.OverlapBoxAll(transform.position, new Vector2(lengthX, lengthY), 0f);
        for (int i = 0; i < cols.Length; i++)
        {
            Destroy(cols[i].gameObject);
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawWireCube(transform.position, new Vector3(lengthX, lengthY, 0));
    }
}
