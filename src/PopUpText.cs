/*
 * Shows a "+N" reward label that moves toward a named object while it fades out. When the label
 * has fully faded, it adds N to the saved Coin total and destroys itself. On Start it moves itself
 * under the object named MainCanvas, if that object exists.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PopUpText : MonoBehaviour
{
    public int textValue = 10;
    [HideInInspector]
    public Canvas mainCanvas;
    public TextMeshProUGUI popUpText;
    public string toFollow;
    public float movingSpeed = 5f, fadingSpeed = 1f;
    private Vector3 temPos;

    private void Start()
    {
        var canvasObject = GameObject.Find("MainCanvas");
        if (canvasObject != null)
        {
            mainCanvas = canvasObject.GetComponent<Canvas>();
            this.gameObject.transform.SetParent(mainCanvas.transform);
            if (mainCanvas == null)
            {
                Debug.Log("Could not locate Canvas component on " + canvasObject.name);
            }
        }
    }

    void FixedUpdate()
    {
        popUpText.text = "+" + textValue.ToString("0");
        // Alpha drops by fadingSpeed × deltaTime × 0.1 each physics step. With fadingSpeed 1 and a
        // 0.02 s step, full alpha lasts 500 steps, about 10 s.
        popUpText.color = new Color(popUpText.color.r, popUpText.color.g, popUpText.color.b, popUpText.color.a - fadingSpeed * Time.deltaTime * 0.1f);
        // movingSpeed is a distance per physics step and is not scaled by time. The object named
        // toFollow is looked up again on every step.
        temPos = Vector3.MoveTowards(transform.position, GameObject.Find(toFollow).transform.position, movingSpeed);
        transform.position = temPos;
        if (popUpText.color.a <= 0f)
        {
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + textValue);
            Destroy(this.gameObject);
        }
    }
}
