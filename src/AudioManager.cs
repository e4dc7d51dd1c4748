/*
 * Plays music and sound effects through Unity AudioSources, scaling each volume by the global
 * music or audio setting. PlayMusic stores its source in a shared static field, and the voice
 * hooks change that source's volume through the MusicVolume setter. The setter does nothing until
 * PlayMusic has run and the source is playing. The positional overload spawns an object from a
 * cached "AudioSource" prototype and passes it to the private overload. That overload sets rolloff
 * and distance and skips playback when the audio setting is at or below 0.1.
 */
using UnityEngine;

public class AudioManager
{
    private static AudioSource musicSource;

    public static void PlayMusic(AudioSource audio, AudioClip clip, float volume, bool loop)
    {
        AudioManager.musicSource = audio;
        audio.clip = clip;
        // Music plays at a quarter of its scaled volume until AGreenGuider.IsDone is true; for
        // example, volume 0.8 with Music 1 gives 0.2 before and 0.8 after.
        audio.volume = volume * GlobalConfigs.Music * ((!AGreenGuider.IsDone) ? 0.25f : 1f);
        audio.panLevel = 0f;
        audio.loop = loop;
        audio.Play();
    }

    public static void OnVoiceStart()
    {
        // Halves the config level rather than the volume PlayMusic set, so OnVoiceEnd restores
        // GlobalConfigs.Music and not any earlier value such as the quarter-volume case.
        AudioManager.MusicVolume = GlobalConfigs.Music * 0.5f;
    }

    public static void OnVoiceEnd()
    {
        AudioManager.MusicVolume = GlobalConfigs.Music;
    }

    public static float MusicVolume
    {
        set
        {
            if (AudioManager.musicSource != null && AudioManager.musicSource.isPlaying)
            {
                AudioManager.musicSource.volume = value;
            }
        }
    }

    public static void PlayAudio(AudioClip clip, Vector3 pos, float volume, bool d3 = true)
    {
        if (clip == null)
        {
            return;
        }
        var prototype = ACache.GetPrototype("AudioSource");
        if (prototype == null)
        {
            return;
        }
        var gameObject = Spawner.Create(prototype, false, true);
        gameObject.transform.position = pos;
        var component = gameObject.GetComponent<AudioSource>();
        component.clip = clip;
        component.panLevel = (float)((!d3) ? 0 : 1);
        component.volume = volume * GlobalConfigs.Audio;
        AudioManager.PlayAudio(component);
    }

    public static void PlayAudio(GameObject go, AudioClip clip, bool loop, float volume, bool share, bool d3 = true)
    {
        if (clip == null)
        {
            return;
        }
        AudioSource audioSource = null;
        if (share)
        {
            audioSource = go.GetComponent<AudioSource>();
        }
        if (audioSource == null)
        {
            audioSource = go.AddComponent<AudioSource>();
        }
        audioSource.clip = clip;
        audioSource.loop = loop;
        audioSource.panLevel = (float)((!d3) ? 0 : 1);
        audioSource.volume = volume * GlobalConfigs.Audio;
        if (d3)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.PlayOneShot(clip);
        }
        if (!share)
        {
            // When share is false the source is always a newly added component, removed once the
            // clip's length has elapsed; shared sources stay on the object for reuse.
            UnityEngine.Object.DestroyObject(audioSource, clip.length);
        }
    }

    public static void ConfigAudio(AudioSource audio, AudioClip clip, bool loop = false, float volume = 1f, float pitch = 1f)
    {
        audio.clip = clip;
        audio.volume = volume * GlobalConfigs.Audio;
        audio.loop = loop;
        audio.panLevel = 1f;
        audio.pitch = pitch;
        audio.rolloffMode = AudioRolloffMode.Linear;
        audio.minDistance = 1f;
        audio.maxDistance = 25f;
    }

    private static void PlayAudio(AudioSource source, AudioRolloffMode rolloff = AudioRolloffMode.Linear, float maxDistance = 30f)
    {
        // At or below 0.1 the source is still configured by the caller but never started.
        if (GlobalConfigs.Audio <= 0.1f)
        {
            return;
        }
        source.rolloffMode = rolloff;
        source.maxDistance = maxDistance;
        source.Play();
    }
}
