// Stand-in for UnityEngine (the Unity host is not available here): legacy Animation as a clock per clip (no poses are evaluated).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }

    public sealed class AnimationClip : Object
    {
        // clips have no curves here; their length is what the loader (or the default) says
        public float length { get; set; } = Animation.DefaultClipLength;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal Animation owner;
        internal bool playing;

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float length => clip != null ? clip.length : 0f;
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public bool enabled { get => playing; set => playing = value; }

        public void AddMixingTransform(Transform mix, bool recursive) { }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        /// <summary>Length given to clips that nobody registered (there are no animation assets here).</summary>
        public const float DefaultClipLength = 1f;

        List<AnimationState> states = new List<AnimationState>();
        bool autoPlayed;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] => State(name);

        AnimationState State(string name)
        {
            if (name == null) return null;
            foreach (var s in states) if (s.name == name) return s;
            var created = new AnimationState { owner = this, name = name, clip = new AnimationClip { name = name } };
            states.Add(created);
            return created;
        }

        public AnimationClip GetClip(string name) { foreach (var s in states) if (s.name == name) return s.clip; return null; }

        public bool isPlaying { get { foreach (var s in states) if (s.playing) return true; return false; } }
        public bool IsPlaying(string name) { foreach (var s in states) if (s.name == name) return s.playing; return false; }

        public bool Play() => Play(PlayMode.StopSameLayer);
        public bool Play(PlayMode mode) => clip != null && Play(clip.name, mode);
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            var s = State(animation);
            if (s == null) return false;
            if (clip != null && clip.name == animation && s.clip.name == animation && s.clip != clip) s.clip = clip;
            foreach (var other in states)
                if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) { other.playing = false; other.time = 0f; }
            if (!s.playing) s.time = 0f;
            s.playing = true;
            s.weight = 1f;
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        public void Stop() { foreach (var s in states) { s.playing = false; s.time = 0f; } }
        public void Stop(string name) { foreach (var s in states) if (s.name == name) { s.playing = false; s.time = 0f; } }
        public void Sample() { }

        public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();

        internal override bool HasFrameWork => true;
        internal override void FrameWork()
        {
            if (!enabledFlag) return;
            if (!autoPlayed)
            {
                autoPlayed = true;
                if (playAutomatically && clip != null && !isPlaying) Play();
            }
            float dt = Time.deltaTime;
            foreach (var s in states)
            {
                if (!s.playing) continue;
                s.time += dt * s.speed;
                var mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                if ((mode == WrapMode.Default || mode == WrapMode.Once) && (s.speed >= 0f ? s.time >= s.length : s.time <= 0f))
                {
                    s.playing = false;
                    s.time = 0f;
                }
                else if (mode == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, s.length);
            }
        }
    }
}
