// Stand-in for UnityEngine (the Unity host is not available here): Input, read from InputState which the host or tests poke.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6,
        JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13,
        JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
    }

    /// <summary>
    /// STAND-IN ONLY: not part of Unity's API. The input state the host or a test sets; Input reads it.
    /// Key/button "down" and "up" are derived per Engine.Tick from the change since the previous frame.
    /// A count of frames given to Press or SetAxis is counted down by the frames that follow; at its
    /// end the key is released or the axis is back at 0. Touches are fed by finger: Input shows each
    /// Began on its first frame, then Moved or Stationary, and Ended on the frame after EndTouch.
    /// </summary>
    public static class InputState
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();
        static readonly Dictionary<string, int> axisFrames = new Dictionary<string, int>();
        static readonly List<Finger> fingers = new List<Finger>();

        class Finger { public int id; public Vector2 position, shown; public bool began, ending; }

        public static void SetKey(KeyCode key, bool pressed) { keyFrames.Remove(key); if (pressed) held.Add(key); else held.Remove(key); }
        /// <summary>Holds the key down for the next frames frames, then releases it.</summary>
        public static void Press(KeyCode key, int frames = 1) { held.Add(key); keyFrames[key] = Math.Max(1, frames); }
        /// <summary>Sets the axis (e.g. Horizontal, Vertical, Mouse X, Mouse Y); with frames above 0 only for that many frames.</summary>
        public static void SetAxis(string axisName, float value, int frames = 0)
        {
            axes[axisName] = value;
            if (frames > 0) axisFrames[axisName] = frames; else axisFrames.Remove(axisName);
        }
        public static void BeginTouch(int fingerId, Vector2 position)
        {
            fingers.RemoveAll(f => f.id == fingerId);
            fingers.Add(new Finger { id = fingerId, position = position, shown = position });
        }
        public static void EndTouch(int fingerId) { foreach (var f in fingers) if (f.id == fingerId) f.ending = true; }
        public static Vector3 MousePosition { get; set; }
        public static Vector3 Acceleration { get; set; }
        public static List<string> JoystickNames { get; } = new List<string>();

        // this frame's touches; then the counts of the timed keys and axes go down by one
        internal static Touch[] NextFrame()
        {
            var touches = new List<Touch>();
            foreach (var f in fingers.ToArray())
            {
                TouchPhase phase = !f.began ? TouchPhase.Began : f.ending ? TouchPhase.Ended : f.position != f.shown ? TouchPhase.Moved : TouchPhase.Stationary;
                touches.Add(new Touch { fingerId = f.id, position = f.position, deltaPosition = f.position - f.shown, deltaTime = Time.deltaTime, phase = phase });
                f.began = true;
                f.shown = f.position;
                if (phase == TouchPhase.Ended) fingers.Remove(f);
            }
            foreach (var key in new List<KeyCode>(keyFrames.Keys))
                if (--keyFrames[key] <= 0) { keyFrames.Remove(key); held.Remove(key); }
            foreach (var axis in new List<string>(axisFrames.Keys))
                if (--axisFrames[axis] <= 0) { axisFrames.Remove(axis); axes.Remove(axis); }
            return touches.ToArray();
        }

        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
            keyFrames.Clear();
            axisFrames.Clear();
            fingers.Clear();
            JoystickNames.Clear();
            MousePosition = Vector3.zero;
            Acceleration = Vector3.zero;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> previous = new HashSet<KeyCode>(), current = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> frameAxes = new Dictionary<string, float>();
        static Touch[] frameTouches = new Touch[0];

        internal static void BeginFrame()
        {
            previous.Clear();
            previous.UnionWith(current);
            current.Clear();
            current.UnionWith(InputState.held);
            frameAxes.Clear();
            foreach (var axis in InputState.axes) frameAxes[axis.Key] = axis.Value;
            frameTouches = InputState.NextFrame();
        }

        internal static void Reset()
        {
            InputState.Reset();
            previous.Clear();
            current.Clear();
            frameAxes.Clear();
            frameTouches = new Touch[0];
        }

        public static bool GetKey(KeyCode key) => current.Contains(key);
        public static bool GetKeyDown(KeyCode key) => current.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !current.Contains(key) && previous.Contains(key);

        public static float GetAxis(string axisName) => frameAxes.TryGetValue(axisName, out var v) ? v : 0f;

        public static Vector3 mousePosition => InputState.MousePosition;
        public static Touch[] touches => (Touch[])frameTouches.Clone();
        public static int touchCount => frameTouches.Length;
        public static Touch GetTouch(int index) => frameTouches[index];
        public static string[] GetJoystickNames() => InputState.JoystickNames.ToArray();
    }
}
