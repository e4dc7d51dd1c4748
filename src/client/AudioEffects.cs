using UnityEngine;

namespace client
{
    /// <summary>
    /// Voice lines of the warriors (ExtraAudio) and of the announcer (SystemAudio).
    /// </summary>
    public static class AudioEffects
    {
        /// <summary>
        /// Loads the announcer's lines and the voice lines of every voice met so far, so the first
        /// kill or reload of a match does not wait for a load.
        /// </summary>
        public static void PreLoad()
        {
            foreach (string name in SystemAudio.Events)
            {
                AudioTools.FromSource(SystemAudio.Group + name);
            }
            foreach (AudioProperty property in AudioProperty.All)
            {
                foreach (string name in ExtraAudio.Events)
                {
                    AudioTools.FromSource(property.Path(ExtraAudio.Group, name));
                }
            }
        }

        /// <summary>
        /// Plays a voice line on the speaker. With a range, one of name + min .. name + max is
        /// picked, e.g. "Dying_" 1..3 plays "Dying_1", "Dying_2" or "Dying_3".
        /// </summary>
        public static void AudioExtra(AudioProperty property, string name, GameObject speaker, int min = 0, int max = 0)
        {
            if (max > 0)
            {
                name += Random.Range(min, max + 1);
            }
            AudioClip clip = AudioTools.FromSource(property.Path(ExtraAudio.Group, name));
            if (clip != null)
            {
                AudioManager.PlayAudio(speaker, clip, false, 1f, false);
            }
        }
    }
}
