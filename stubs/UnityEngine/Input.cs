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
    /// </summary>
    public static class InputState
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetKey(KeyCode key, bool pressed) { if (pressed) held.Add(key); else held.Remove(key); }
        public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static Vector3 MousePosition { get; set; }
        public static Vector3 Acceleration { get; set; }
        public static List<Touch> Touches { get; } = new List<Touch>();
        public static List<string> JoystickNames { get; } = new List<string>();

        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
            Touches.Clear();
            JoystickNames.Clear();
            MousePosition = Vector3.zero;
            Acceleration = Vector3.zero;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> previous = new HashSet<KeyCode>(), current = new HashSet<KeyCode>();
        static Touch[] frameTouches = new Touch[0];

        internal static void BeginFrame()
        {
            previous.Clear();
            previous.UnionWith(current);
            current.Clear();
            current.UnionWith(InputState.held);
            frameTouches = InputState.Touches.ToArray();
        }

        internal static void Reset()
        {
            InputState.Reset();
            previous.Clear();
            current.Clear();
            frameTouches = new Touch[0];
        }

        public static bool GetKey(KeyCode key) => current.Contains(key);
        public static bool GetKeyDown(KeyCode key) => current.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !current.Contains(key) && previous.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => InputState.axes.TryGetValue(axisName, out var v) ? v : 0f;

        public static Vector3 mousePosition => InputState.MousePosition;
        public static Vector3 acceleration => InputState.Acceleration;
        public static bool multiTouchEnabled { get; set; } = true;
        public static Touch[] touches => (Touch[])frameTouches.Clone();
        public static int touchCount => frameTouches.Length;
        public static Touch GetTouch(int index) => frameTouches[index];
        public static string[] GetJoystickNames() => InputState.JoystickNames.ToArray();
    }
}
