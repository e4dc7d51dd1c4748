// Stand-in for UnityEngine (the Unity host is not available here): Object.Instantiate, a deep clone copying serialized fields with reference remapping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly EngineAssembly = typeof(Object).Assembly;
        static readonly object Skip = new object();

        sealed class ByReference : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) => ReferenceEquals(a, b);
            public int GetHashCode(Object o) => RuntimeHelpers.GetHashCode(o);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(new ByReference());
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(source, null, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            root.name = source.name + "(Clone)";
            root.transform.localPosition = position ?? source.transform.position;
            root.transform.localRotation = rotation ?? source.transform.rotation;
            root.transform.localScale = source.transform.localScale;
            root.isAsset = false;
            Engine.ActivateTree(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name);
            if (parent == null) go.isAsset = true;   // kept out of the scene until fully built
            else go.transform.SetParentRaw(parent.transform);
            go.tag = src.tag;
            go.layer = src.layer;
            go.isStatic = src.isStatic;
            go.selfActive = src.selfActive;
            go.wireDepth = src.wireDepth;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (var child in src.transform.children) CloneTree(child.gameObject, go, map, pairs);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabledFlag = sb.enabledFlag;
            for (var t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engineType = t.Assembly == EngineAssembly;
                foreach (var f in t.GetFields(Declared))
                {
                    if (f.IsStatic || f.IsLiteral || f.IsInitOnly) continue;
                    if (!engineType && (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || !Serializable(f.FieldType))) continue;
                    var value = CopyValue(f.GetValue(src), map, 0);
                    if (value != Skip) f.SetValue(dst, value);
                }
            }
        }

        // Unity's rule for what survives serialization
        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Assembly == EngineAssembly) return true;
            if (t.Assembly == typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            return t.IsSerializable;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                // A null value stays null here even for a field of a serializable custom class,
                // unlike Unity, whose serializer gives such a field a default-constructed
                // instance.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return value;
            if (depth > 8) return Skip;
            if (value is Array array)
            {
                if (array.Rank != 1) return Skip;
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    var item = CopyValue(array.GetValue(i), map, depth + 1);
                    if (item != Skip) copy.SetValue(item, i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var element in (IList)value)
                {
                    var item = CopyValue(element, map, depth + 1);
                    list.Add(item == Skip ? null : item);
                }
                return list;
            }
            if (!Serializable(type)) return Skip;
            if (type.IsValueType && type.Assembly == EngineAssembly) return value;
            object result = type.IsValueType ? RuntimeHelpers.GetObjectValue(value)
                : type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true) : FormatterServices.GetUninitializedObject(type);
            bool engineType = type.Assembly == EngineAssembly;
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                {
                    // Unlike the top-level copy in CopyFields, readonly fields of nested values
                    // are not skipped here and so receive the source's value, whereas Unity does
                    // not serialize readonly fields and leaves them as the constructor set them.
                    if (f.IsStatic || f.IsLiteral) continue;
                    if (!engineType && (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))) continue;
                    var v = CopyValue(f.GetValue(value), map, depth + 1);
                    if (v != Skip) f.SetValue(result, v);
                }
            return result;
        }
    }
}
