/*
 * Serializable clip playback settings; volume starts at 1, loop false, other numbers 0.
 */
using UnityEngine;

[System.Serializable]
public class AudioArg {

    public AudioClip clip;
    public bool loop;

    public float delay;

    public float volume;

    public float gap;

    public AudioArg() {
        volume = 1;
    }
}
