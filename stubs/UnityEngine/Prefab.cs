// Stand-in for UnityEngine (the Unity host is not available here): a plain text prefab format replacing Unity's serialized prefabs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// STAND-IN ONLY: not part of Unity's API. Reads prefabs written as text, one GameObject per line,
    /// two spaces of indentation per child level:
    /// <code>
    /// # comment
    /// Player: Rigidbody, PlayerControl(speed=4.5, nick="Bob, the 2nd", team=Red)
    ///   Gun: AGun(ammo=30)
    ///     Particle System: ParticleSystem
    /// </code>
    /// Component types are found by name over all loaded assemblies (global namespace first, then UnityEngine, then any);
    /// values may be strings (bare or quoted), ints, floats, bools, enum names and vectors "(x, y, z)", and set fields or
    /// properties (a Transform's too: "Head: Transform(localPosition=(0, 1.6, 0))").
    /// A value "@path" refers to an object of the same prefab by its path from the root ("@" alone: the root) and gives
    /// the object, its transform or its component of the member's type; "[@a, @b]" fills an array or list of them.
    /// A name starting with '!' makes the object inactive; one followed by "#Tag" gives it that tag ("Main Camera #MainCamera").
    /// "GameObject(...)" in the list sets the object's own members ("Bip01 Head: GameObject(layer=21), BoxCollider").
    /// The result is an inactive template (outside the scene, never awake) that Object.Instantiate clones;
    /// its null Inspector references are filled by Engine.Wire.
    /// </summary>
    public static class Prefab
    {
        public static GameObject Load(string path) => Parse(File.ReadAllText(path, Encoding.UTF8));

        [ThreadStatic] static List<Action<GameObject>> links;   // references, set once the whole tree exists

        public static GameObject Parse(string text)
        {
            links = new List<Action<GameObject>>();
            GameObject root = null;
            var stack = new List<GameObject>();
            int lineNo = 0;
            foreach (var rawLine in text.Replace("\r\n", "\n").Split('\n'))
            {
                lineNo++;
                string line = rawLine.TrimEnd();
                string trimmed = line.TrimStart(' ');
                if (trimmed.Length == 0 || trimmed[0] == '#') continue;
                int indent = line.Length - trimmed.Length;
                if (indent % 2 != 0 || trimmed[0] == '\t') throw Error(lineNo, "indent with multiples of two spaces");
                int depth = indent / 2;
                // The stack holds the current ancestor chain, with stack[d] the last object at
                // depth d. A line may go at most one level deeper than the line before it: after
                // "A" and "  B", depth 2 is accepted but depth 3 throws.
                if (depth > stack.Count || (depth == 0 && root != null)) throw Error(lineNo, depth == 0 ? "a prefab has one root object" : "indented too deep");

                int colon = trimmed.IndexOf(':');
                string name = (colon < 0 ? trimmed : trimmed.Substring(0, colon)).Trim();
                bool inactive = name.StartsWith("!");
                int hash = name.IndexOf('#');
                string tag = hash < 0 ? null : name.Substring(hash + 1).Trim();
                if (hash >= 0) name = name.Substring(0, hash).Trim();
                var go = new GameObject(inactive ? name.Substring(1).Trim() : name);
                if (tag != null) go.tag = tag;
                if (inactive) go.SetActive(false);
                if (depth == 0) { go.isAsset = true; root = go; }
                else go.transform.SetParent(stack[depth - 1].transform, false);
                // Dropping the deeper entries makes this object the parent of the lines that
                // follow one level further in.
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
                if (colon >= 0)
                    foreach (var spec in SplitTop(trimmed.Substring(colon + 1), lineNo))
                        AddComponent(go, spec, lineNo);
            }
            if (root == null) throw new FormatException("prefab text has no object");
            // The links run once the whole tree exists, before Engine.Wire, so references written
            // in the text are already set when Wire runs.
            foreach (var link in links) link(root);
            Engine.Wire(root);
            return root;
        }

        static Exception Error(int line, string message) => new FormatException("prefab line " + line + ": " + message);

        // splits on commas outside quotes and parentheses
        static List<string> SplitTop(string s, int lineNo)
        {
            var parts = new List<string>();
            var sb = new StringBuilder();
            int parens = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    sb.Append(c);
                    // After a backslash, the next character is copied as it stands, so an escaped
                    // quote does not end the string.
                    if (c == '\\' && i + 1 < s.Length) sb.Append(s[++i]);
                    else if (c == '"') quoted = false;
                    continue;
                }
                if (c == '"') quoted = true;
                else if (c == '(' || c == '[') parens++;
                else if (c == ')' || c == ']') parens--;
                else if (c == ',' && parens == 0) { Flush(); continue; }
                sb.Append(c);
            }
            if (quoted || parens != 0) throw Error(lineNo, "unbalanced quotes or parentheses");
            Flush();
            return parts;

            void Flush()
            {
                string part = sb.ToString().Trim();
                if (part.Length > 0) parts.Add(part);
                sb.Clear();
            }
        }

        static void AddComponent(GameObject go, string spec, int lineNo)
        {
            int open = spec.IndexOf('(');
            string typeName = (open < 0 ? spec : spec.Substring(0, open)).Trim();
            Type type = typeName == "GameObject" ? typeof(GameObject) : FindType(typeName) ?? throw Error(lineNo, "unknown component type '" + typeName + "'");
            object c = type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
            if (c == null) throw Error(lineNo, "cannot add component '" + typeName + "'");
            if (open < 0) return;
            if (!spec.EndsWith(")")) throw Error(lineNo, "missing ')' after values of " + typeName);
            foreach (var assignment in SplitTop(spec.Substring(open + 1, spec.Length - open - 2), lineNo))
            {
                int eq = assignment.IndexOf('=');
                if (eq <= 0) throw Error(lineNo, "expected field=value, got '" + assignment + "'");
                SetMember(c, assignment.Substring(0, eq).Trim(), assignment.Substring(eq + 1).Trim(), lineNo);
            }
        }

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var cached)) return cached;
                Type global = null, engine = null, any = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var t in types)
                    {
                        if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
                        if (t.FullName == name) any = any ?? t;
                        // A full-name match counts only as the last fallback, and nested types are
                        // skipped by short name. The result therefore prefers a namespace-less
                        // type, then UnityEngine, then any other.
                        if (t.Name != name || t.IsNested) continue;
                        if (t.Namespace == null) global = global ?? t;
                        else if (t.Namespace == "UnityEngine") engine = engine ?? t;
                        else any = any ?? t;
                    }
                }
                var found = global ?? engine ?? any;
                // Misses are not cached, so an unknown name rescans every assembly on each call.
                if (found != null) typeCache[name] = found;
                return found;
            }
        }

        static void SetMember(object c, string member, string raw, int lineNo)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // The walk goes from the concrete type up through its bases with DeclaredOnly, so
            // private members of base classes are reachable. Readonly fields and properties
            // without a setter are passed over.
            for (var t = c.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, flags | BindingFlags.DeclaredOnly);
                if (f != null && !f.IsInitOnly && IsLink(raw)) { links.Add(root => f.SetValue(c, Reference(root, raw, f.FieldType, lineNo))); return; }
                if (f != null && !f.IsInitOnly) { f.SetValue(c, Convert(raw, f.FieldType, lineNo)); return; }
                var p = t.GetProperty(member, flags | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite && IsLink(raw)) { links.Add(root => p.SetValue(c, Reference(root, raw, p.PropertyType, lineNo), null)); return; }
                if (p != null && p.CanWrite) { p.SetValue(c, Convert(raw, p.PropertyType, lineNo)); return; }
            }
            throw Error(lineNo, c.GetType().Name + " has no settable member '" + member + "'");
        }

        static bool IsLink(string raw) => raw.StartsWith("@") || raw.StartsWith("[@") || raw == "[]";

        static object Reference(GameObject root, string raw, Type type, int lineNo)
        {
            if (raw.StartsWith("["))
            {
                if (!raw.EndsWith("]")) throw Error(lineNo, "missing ']' in " + raw);
                Type element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
                if (element == null) throw Error(lineNo, "a list of references needs an array or list member, not " + type.Name);
                var items = SplitTop(raw.Substring(1, raw.Length - 2), lineNo);
                var array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(Reference(root, items[i], element, lineNo), i);
                if (type.IsArray) return array;
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (var item in array) list.Add(item);
                return list;
            }
            Transform target = root.transform.Find(raw.Substring(1));
            if (target == null) throw Error(lineNo, "no object '" + raw.Substring(1) + "' in the prefab");
            if (type == typeof(GameObject)) return target.gameObject;
            if (type == typeof(Transform)) return target;
            return target.GetComponent(type) ?? throw Error(lineNo, raw + " has no " + type.Name);
        }

        static object Convert(string raw, Type type, int lineNo)
        {
            try
            {
                if (type == typeof(string))
                {
                    if (raw.Length >= 2 && raw[0] == '"' && raw[raw.Length - 1] == '"')
                        return raw.Substring(1, raw.Length - 2).Replace("\\\"", "\"").Replace("\\n", "\n").Replace("\\\\", "\\");
                    return raw;
                }
                if (type == typeof(Vector3) && raw.StartsWith("(") && raw.EndsWith(")"))
                {
                    var xyz = raw.Substring(1, raw.Length - 2).Split(',');
                    if (xyz.Length != 3) throw new FormatException();
                    return new Vector3((float)Convert(xyz[0].Trim(), typeof(float), lineNo), (float)Convert(xyz[1].Trim(), typeof(float), lineNo), (float)Convert(xyz[2].Trim(), typeof(float), lineNo));
                }
                if (type.IsEnum) return Enum.Parse(type, raw.Replace('|', ','), true);
                if (type == typeof(bool)) return bool.Parse(raw);
                // A trailing f or F is stripped so "4.5f" parses. The invariant culture means the
                // decimal separator is always '.'.
                if (type.IsPrimitive) return System.Convert.ChangeType(raw.TrimEnd('f', 'F'), type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
            {
                throw Error(lineNo, "'" + raw + "' is not a valid " + type.Name);
            }
            throw Error(lineNo, "values of type " + type.Name + " cannot be written in a prefab");
        }
    }
}
