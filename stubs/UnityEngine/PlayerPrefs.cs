// Stand-in for UnityEngine (the Unity host is not available here): PlayerPrefs kept in a text file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly object gate = new object();
        static Dictionary<string, object> values;

        public static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

        internal static void Reset() { lock (gate) values = null; }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                string path = FilePath;
                if (!File.Exists(path)) return values;
                foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    var parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[1]), raw = Unescape(parts[2]);
                    switch (parts[0])
                    {
                        case "i": if (int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) values[key] = i; break;
                        case "f": if (float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) values[key] = f; break;
                        case "s": values[key] = raw; break;
                    }
                }
                return values;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        static void Set(string key, object value)
        {
            // Every set rewrites the whole file immediately, and so do DeleteKey and DeleteAll,
            // whereas Unity keeps changes in memory until Save is called or the application quits.
            lock (gate) { Values[key] = value; Write(); }
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (gate) return Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        }

        static void Write()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string text = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            string path = FilePath, tmp = path + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            if (File.Exists(path)) File.Delete(path);
            File.Move(tmp, path);
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key) => Get(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key) => Get(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void DeleteKey(string key) { lock (gate) if (Values.Remove(key)) Write(); }
        public static void DeleteAll() { lock (gate) { Values.Clear(); Write(); } }
        public static void Save() { lock (gate) Write(); }
    }
}
