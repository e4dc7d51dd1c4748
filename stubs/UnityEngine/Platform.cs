// Stand-in for UnityEngine (the Unity host is not available here): device services (Handheld, Android bridge, iPhone, SystemInfo) that only log or report defaults.
using System;

namespace UnityEngine
{
    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
    }

    // No Java VM here: every call is logged and answers the default value of its type.
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; Debug.Log("AndroidJavaObject(" + className + ")"); }

        static T Default<T>(string what)
        {
            Debug.Log("Android call ignored: " + what);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args) => Default<object>(className + "." + methodName);
        public T CallStatic<T>(string methodName, params object[] args) => Default<T>(className + "." + methodName);
        public T GetStatic<T>(string fieldName) => Default<T>(className + "." + fieldName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public enum iPhoneGeneration
    {
        Unknown = 0, iPhone = 1, iPhone3G = 2, iPhone3GS = 3, iPhone4 = 8, iPhone4S = 11, iPhone5 = 13, iPhoneUnknown = 10001
    }

    public static class iPhone
    {
        public static iPhoneGeneration generation => iPhoneGeneration.Unknown;
    }
}
