using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// Sounds by their Audio table id or by resource path. Clips are read through a loader of its
/// own that lives for the whole run, so a clip once loaded stays shared.
/// </summary>
public static class AudioTools
{
    private static readonly Dictionary<int, AudioArg> args = new Dictionary<int, AudioArg>();
    private static AssetLoader loader;

    /// <summary>
    /// The sound of an Audio row, or null when the table has no such id. The same object comes
    /// back for the same id, so callers may compare sounds by reference.
    /// </summary>
    public static AudioArg FromAudio(int id)
    {
        AudioArg arg;
        if (args.TryGetValue(id, out arg))
        {
            return arg;
        }
        Audio audio = AudioConfigs.Instance.GetAudio(id);
        if (audio == null)
        {
            return null;
        }
        arg = new AudioArg();
        arg.clip = FromSource(audio.source);
        arg.volume = audio.volume;
        arg.delay = audio.delay;
        arg.loop = audio.loop;
        arg.gap = audio.gap;
        args[id] = arg;
        return arg;
    }

    /// <summary>
    /// The clip at a resource path, e.g. "Sound/Effect/Target_Disappear", or null when missing.
    /// </summary>
    public static AudioClip FromSource(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        if (loader == null)
        {
            GameObject go = new GameObject("AudioTools");
            Object.DontDestroyOnLoad(go);
            loader = go.AddComponent<AssetLoader>();
        }
        loader.CreateFromFile(path, false);
        return AssetLoader.getResource<AudioClip>(path);
    }

    /// <summary>
    /// Plays a sound flat, as interface sounds are; the clip played is returned so callers can
    /// wait for its length.
    /// </summary>
    public static AudioClip PlayAudio(int id)
    {
        AudioArg arg = FromAudio(id);
        if (arg == null || arg.clip == null)
        {
            return null;
        }
        AudioManager.PlayAudio(arg.clip, Vector3.zero, arg.volume, false);
        return arg.clip;
    }

    /// <summary>
    /// Plays a sound at a point of the scene, its volume scaled by volume.
    /// </summary>
    public static AudioClip PlayAudio(int id, Vector3 position, float volume)
    {
        AudioArg arg = FromAudio(id);
        if (arg == null || arg.clip == null)
        {
            return null;
        }
        AudioManager.PlayAudio(arg.clip, position, arg.volume * volume, true);
        return arg.clip;
    }
}
