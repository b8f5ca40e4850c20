/*
 * Holds serializable data for one audio clip: name, clip, volume from 0 to 1, pitch from 0.1 to 3
 * and a loop flag, plus a hidden runtime AudioSource slot.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;

    [Range(.1f, 3f)]
    public float pitch;

    public bool loop;

    [HideInInspector]
    public AudioSource source;

}
