using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// A sound by id: the clip's resource path, its volume and start delay, whether it loops, and
    /// for footsteps the gap between two steps.
    /// </summary>
    [Serializable]
    public class Audio
    {
        public int id;
        public string source;
        public float volume;
        public float delay;
        public bool loop;
        public float gap;
    }

    [Serializable]
    public class AudioMgr
    {
        public IList<Audio> Audio;
    }

    /// <summary>
    /// Sounds of one weapon, keyed by its item id. Each sound is a clip name with a delay in
    /// seconds and a volume; the slap after a shot reuses the fire-feed delay and volume.
    /// </summary>
    [Serializable]
    public class AudioGun
    {
        public int id;
        public string fireSource;
        public float fireDelay;
        public float fireVolume;
        public string takeSource;
        public float takeDelay;
        public float takeVolume;
        public string emptySource;
        public float emptyDelay;
        public float emptyVolume;
        public string clipOutSource;
        public float clipOutDelay;
        public float clipOutVolume;
        public string clipInSource;
        public float clipInDelay;
        public float clipInVolume;
        public string fireFeedSource;
        public float fireFeedDelay;
        public float fireFeedVolume;
        public string fireSlapSource;
        public string clipFeedSource;
        public float clipFeedDelay;
        public float clipFeedVolume;
        public string clipSlapSource;
        public float clipSlapDelay;
        public float clipSlapVolume;
    }

    [Serializable]
    public class AudioGunMgr
    {
        public IList<AudioGun> AudioGun;
    }
}
