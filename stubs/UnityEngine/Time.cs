// Stand-in for UnityEngine (the Unity host is not available here): Time, advanced by a fixed virtual frame time on every Engine.Tick.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double tickStartedAt;
        static float lastRealtime;
        static float frameDelta, unscaledFrameDelta;
        static double timeSum, unscaledSum;   // summed in double so N frames of 1/30 s land on N/30

        internal static bool inFixedStep;

        public static float time { get; private set; }
        static float unscaledTime;
        public static int frameCount { get; private set; }
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        // Virtual (unscaled) time, plus the real time spent inside the current frame so busy-waits inside a frame still progress.
        public static float realtimeSinceStartup
        {
            get
            {
                lock (clock)
                {
                    float t = unscaledTime + (float)(clock.Elapsed.TotalSeconds - tickStartedAt);
                    if (t > lastRealtime) lastRealtime = t;
                    return lastRealtime;
                }
            }
        }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledFrameDelta = dt;
            frameDelta = dt * timeScale;
            timeSum += (double)dt * timeScale;
            unscaledSum += dt;
            time = (float)timeSum;
            unscaledTime = (float)unscaledSum;
            lock (clock) tickStartedAt = clock.Elapsed.TotalSeconds;
        }

        internal static void Reset()
        {
            time = unscaledTime = fixedTime = 0f;
            timeSum = unscaledSum = 0.0;
            frameDelta = unscaledFrameDelta = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
            lock (clock) { tickStartedAt = clock.Elapsed.TotalSeconds; lastRealtime = 0f; }
        }
    }
}
