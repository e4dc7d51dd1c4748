// Stand-in for UnityEngine (the Unity host is not available here): audio components holding their settings; no sound is produced.
namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public sealed class AudioClip : Object
    {
        // no sample data: a clip lasts what its loader says (0 by default)
        public float length { get; set; }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float panLevel { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }

        // "playing" lasts the clip's length (at the pitch), forever when looping
        public bool isPlaying
            => playing && clip != null && (loop || Time.time - startedAt < clip.length / System.Math.Max(System.Math.Abs(pitch), 0.01f));

        public void Play() { playing = true; startedAt = Time.time; }
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip) { }
    }
}
