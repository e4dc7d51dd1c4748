// Stand-in for UnityEngine (the Unity host is not available here): Debug prints to the console with a level prefix; drawing is a no-op.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object gate = new object();

        static void Write(string level, object message)
        {
            lock (gate) Console.Out.WriteLine("[" + level + "] " + (message ?? "Null"));
        }

        public static void Log(object message) => Write("Log", message);
        public static void LogWarning(object message) => Write("Warning", message);
        public static void LogError(object message) => Write("Error", message);
        public static void LogError(object message, Object context) => Write("Error", message);
        public static void LogException(Exception exception) => Write("Exception", exception);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}
