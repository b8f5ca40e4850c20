/*
 * Keeps its GameObject alive across scene loads by calling DontDestroyOnLoad in Awake.
 */
using UnityEngine;

public class Singletone : MonoBehaviour
{
    public static Singletone instance { get; private set; }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
