// Stand-in for UnityEngine (the Unity host is not available here): reflection lookup for messages, magic methods and Invoke.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        // Methods named `name` of the most derived script class declaring one (0 or 1 parameter).
        static MethodInfo[] Candidates(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out var found)) return found;
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (var m in t.GetMethods(Declared))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                    if (list.Count > 0) break;
                }
                found = list.ToArray();
                cache[(type, name)] = found;
                return found;
            }
        }

        internal static MethodInfo Find(Type type, string name, object arg, out bool withArg)
        {
            MethodInfo noArg = null;
            foreach (var m in Candidates(type, name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) noArg = m;
                else if (arg == null ? !ps[0].ParameterType.IsValueType || Nullable.GetUnderlyingType(ps[0].ParameterType) != null
                                     : ps[0].ParameterType.IsInstanceOfType(arg))
                {
                    withArg = true;
                    return m;
                }
            }
            withArg = false;
            return noArg;
        }

        // Magic method with exactly `paramCount` parameters, or null.
        internal static MethodInfo Magic(Type type, string name, int paramCount)
        {
            foreach (var m in Candidates(type, name))
                if (m.GetParameters().Length == paramCount) return m;
            return null;
        }

        // Calls and logs an exception thrown by the callee; returns the callee's result.
        internal static object Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // SendMessage to every script on the object; true when some script had the method.
        internal static bool Send(GameObject go, string methodName, object value)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                var m = Find(b.GetType(), methodName, value, out bool withArg);
                if (m == null) continue;
                any = true;
                Call(b, m, m.GetParameters().Length == 1 ? new[] { withArg ? value : null } : null);
            }
            return any;
        }
    }
}
