using System.Collections.Generic;
using com.syvanex.data;
/// <summary>
/// Lazily built lookups by id for gun audio and general audio config rows.
/// </summary>
public class AudioConfigs
{
    private static AudioConfigs instance;
    private readonly Dictionary<int, AudioGun> audioGuns;
    private readonly Dictionary<int, Audio> audios;
    #region -- Construction 
    
    private AudioConfigs()
    {
        audioGuns = new Dictionary<int, AudioGun>();
        audios = new Dictionary<int, Audio>();
        var datas = Config.getCfgData<AudioGunMgr>();
        foreach (var mapData in datas.AudioGun )
        {
            // With duplicate ids, the later row overwrites the earlier one.
            audioGuns[mapData.id] = mapData;
        }

        var audioDatas = Config.getCfgData<AudioMgr>();
        foreach (var v in audioDatas.Audio)
        {
            audios[v.id] = v;
        }
    }

    public static AudioConfigs Instance
    {
        // Built on first access, with no locking.
        get { return instance ?? (instance = new AudioConfigs()); }
    }

    #endregion

    #region -- public functions 
    /// <summary>
    /// Get Gun Audio configs
    /// </summary>
    /// <param name="id">Gun id</param>
    /// <returns>null if there is no Gun audio configs for this gun</returns>
    public AudioGun GetGunAudio(int id)
    {
        AudioGun d;
        // Returns null for a gun with no audio row.
        return audioGuns.TryGetValue(id, out d) ? d : null;
    }
    /// <summary>
    /// GetAudio
    /// </summary>
    /// <param name="id">Audio Id</param>
    /// <returns>null if there is no audio config for this id</returns>
    public Audio GetAudio(int id)
    {
        Audio d;
        return audios.TryGetValue(id, out d) ? d : null;
    }
    #endregion
}
