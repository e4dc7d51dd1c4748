/*
 * Holds the nine sound settings of one weapon, built from an AudioGun config record. GetGunAudio
 * looks that record up by id and falls back to the prototype id when none exists, then calls
 * LoadAllAudio, which builds every AudioArg field once and sets loaded. Each property getter goes
 * through GetAudioArg. Before loading, a getter builds and caches its field on the first read;
 * after loading, it returns the field as stored, even when that is null. GetAudio turns a source
 * name into an AudioArg whose clip comes from the Sound/Weapon/ folder, or returns null for an
 * empty name.
 */
using System;
using com.syvanex.data;
using com.syvanex.gclient;
using UnityEngine;

[Serializable]
public class AGunAudio
{
    /// <summary>
    /// Config record the getters read from. The constructor gives it a default instance so the
    /// getters never dereference null, and GetGunAudio replaces it when a config is found.
    /// </summary>
    AudioGun audioGun;

    public AudioArg fireAudio;
    public AudioArg takeAudio;
    public AudioArg emptyAudio;
    public AudioArg clipOutAudio;
    public AudioArg clipInAudio;
    public AudioArg fireFeedAudio;
    public AudioArg fireSlapAudio;
    public AudioArg clipFeedAudio;
    public AudioArg clipSlapAudio;

    /// <summary>
    /// Set once by LoadAllAudio and never cleared. From then on the getters stop their lazy
    /// building.
    /// </summary>
    private bool loaded ;

    public AGunAudio()
    {
        audioGun = new AudioGun();
    }

    public AudioArg FireAudio
    {
        get { return GetAudioArg(ref fireAudio, audioGun.fireSource, audioGun.fireDelay, audioGun.fireVolume); }
    }

    public AudioArg TakeAudio
    {
        get { return GetAudioArg(ref takeAudio, audioGun.takeSource, audioGun.takeDelay, audioGun.takeVolume); }
    }

    public AudioArg EmptyAudio
    {
        get { return GetAudioArg(ref emptyAudio, audioGun.emptySource, audioGun.emptyDelay, audioGun.emptyVolume); }
    }

    public AudioArg ClipOutAudio
    {
        get
        {
            return GetAudioArg(ref clipOutAudio, audioGun.clipOutSource, audioGun.clipOutDelay, audioGun.clipOutVolume);
        }
    }

    public AudioArg ClipInAudio {
        get { return GetAudioArg(ref clipInAudio, audioGun.clipInSource, audioGun.clipInDelay, audioGun.clipInVolume); 
        }
    }

    public AudioArg FireFeedAudio
    {
        get { return GetAudioArg(ref fireFeedAudio, audioGun.fireFeedSource, audioGun.fireFeedDelay, audioGun.fireFeedVolume); }
    }

    public AudioArg FireSlapAudio
    {
        get { return GetAudioArg(ref fireSlapAudio, audioGun.fireSlapSource, audioGun.fireFeedDelay, audioGun.fireFeedVolume); }
    }

    public AudioArg ClipFeedAudio
    {
        get {
            return GetAudioArg(ref clipFeedAudio, audioGun.clipFeedSource, audioGun.clipFeedDelay, audioGun.clipFeedVolume);
        }
    }

    public AudioArg ClipSlapAudio
    {
        get {
            return GetAudioArg(ref clipSlapAudio, audioGun.clipSlapSource, audioGun.clipSlapDelay, audioGun.clipSlapVolume);
        }
    }

    /// <summary>
    /// The field is passed by ref so that a lazily built value is stored back into the public
    /// field. Later reads, and the serialized object, then see the same instance.
    /// </summary>
    private AudioArg GetAudioArg(ref AudioArg audioArg, string source, float delay, float volume){
        if( loaded )
        {
            return audioArg;
        }

        // A null field is rebuilt on every read until GetAudio returns non-null. An empty source
        // therefore never caches and yields null each time.
        return audioArg ?? (audioArg = GetAudio(source, delay, volume));
    }

    /// <summary>
    /// 加载管理器中的音效，只要加载过，就不再加载，直到程序退出
    /// </summary>
    public void LoadAllAudio()
    {
        if (loaded) { return; }
        // The flag is set before loading, so a second call returns at once even though the fields
        // are being reassigned below.
        loaded = true;

        //默认加载
        fireAudio = GetAudio(audioGun.fireSource, audioGun.fireDelay, audioGun.fireVolume);
        takeAudio = GetAudio(audioGun.takeSource, audioGun.takeDelay, audioGun.takeVolume);
        emptyAudio = GetAudio(audioGun.emptySource, audioGun.emptyDelay, audioGun.emptyVolume);
        clipOutAudio = GetAudio(audioGun.clipOutSource, audioGun.clipOutDelay, audioGun.clipOutVolume);
        clipInAudio = GetAudio(audioGun.clipInSource, audioGun.clipInDelay, audioGun.clipInVolume);
        fireFeedAudio = GetAudio(audioGun.fireFeedSource, audioGun.fireFeedDelay, audioGun.fireFeedVolume);
        fireSlapAudio = GetAudio(audioGun.fireSlapSource, audioGun.fireFeedDelay, audioGun.fireFeedVolume);
        clipFeedAudio = GetAudio(audioGun.clipFeedSource, audioGun.clipFeedDelay, audioGun.clipFeedVolume);
        clipSlapAudio = GetAudio(audioGun.clipSlapSource, audioGun.clipSlapDelay, audioGun.clipSlapVolume);
    }

    /// <summary>
    /// Always returns an instance. If neither the id nor its prototype has a config, the default
    /// AudioGun from the constructor is kept and loaded.
    /// </summary>
    public static AGunAudio GetGunAudio(int id)
    {
        AGunAudio gunAudio = new AGunAudio();

        AudioGun audioGun = AudioConfigs.Instance.GetGunAudio(id);
        if (null == audioGun)
        {
            // Retry with the id returned by AWeapon.Prototype when the given id has no audio
            // config of its own.
            id = AWeapon.Prototype(id);
            audioGun = AudioConfigs.Instance.GetGunAudio(id);
        }

        if (null != audioGun)
        {
            gunAudio.audioGun = audioGun;
        }

        // Loading here means objects from this factory always serve their fields as loaded and
        // never lazy-load.
        gunAudio.LoadAllAudio();
        return gunAudio;
    }

    public static AudioArg GetAudio(string source, float delay, float volume)
    {
        if (!string.IsNullOrEmpty(source))
        {
            AudioArg arg = new AudioArg();
            // The source is appended to a fixed folder, so a source of "rifle_fire" loads
            // "Sound/Weapon/rifle_fire".
            arg.clip = AudioTools.FromSource("Sound/Weapon/" + source);
            arg.delay = delay;
            arg.volume = volume;

            return arg;
        }
        return null;
    }
}
