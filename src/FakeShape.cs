using UnityEngine;

/// <summary>
/// Shows only the shape whose index is saved as PlayerNO; that index must be within Shapes.
/// </summary>
public class FakeShape : MonoBehaviour
{   
    public GameObject[] Shapes;
    // Start is called before the first frame update
    void Start()
    {
        Shapes[PlayerPrefs.GetInt("PlayerNO")].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // A new delayed call is queued every frame, so the shapes keep matching the saved choice.
        Invoke("CheckShape", 1);
    }

    void CheckShape()
    {
        for (int i = 0; i < Shapes.Length; i++)
        {
            if (i != PlayerPrefs.GetInt("PlayerNO"))
            {
                Shapes[i].SetActive(false);
            }
            Shapes[PlayerPrefs.GetInt("PlayerNO")].SetActive(true);
        }

    }
}
