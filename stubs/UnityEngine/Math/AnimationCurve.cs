// Stand-in for UnityEngine (the Unity host is not available here): AnimationCurve / Keyframe with Hermite evaluation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys) { if (keys != null) { keyList.AddRange(keys); Sort(); } }
        public AnimationCurve() { }

        public Keyframe[] keys { get => keyList.ToArray(); set { keyList = new List<Keyframe>(value ?? new Keyframe[0]); Sort(); } }

        void Sort() => keyList.Sort((a, b) => a.time.CompareTo(b.time));

        public float Evaluate(float time)
        {
            int n = keyList.Count;
            if (n == 0) return 0f;
            Keyframe first = keyList[0], last = keyList[n - 1];
            if (n == 1) return first.value;
            // Times outside the key range always clamp to the end keys, unlike Unity, where the
            // curve's preWrapMode and postWrapMode can also loop or ping-pong.
            if (time <= first.time) return first.value;
            if (time >= last.time) return last.value;
            int i = 1;
            while (keyList[i].time < time) i++;
            Keyframe k0 = keyList[i - 1], k1 = keyList[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
            float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
            float m0 = k0.outTangent * dt, m1 = k1.inTangent * dt;
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * m0 + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * m1;
        }
    }
}
