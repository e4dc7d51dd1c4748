/*
 * Serializable clip, gap and volume; volume starts at 1, gap 0.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioGapArg {

    public AudioClip clip;

    public float gap;

    public float volume;

    public AudioGapArg() {
        volume = 1;
    }
}
