using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes of the build, in the way Unity's build settings list them: the launch scene first,
/// then every static class of this program named "&lt;Scene&gt;Scene" with a public static Build()
/// that makes the scene's objects, registered under &lt;Scene&gt;.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        var builders = typeof(Scenes).Assembly.GetTypes()
            .Where(t => t.IsAbstract && t.IsSealed && t.Name.EndsWith("Scene") && t.Name.Length > "Scene".Length)
            .Select(t => t.GetMethod("Build", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null))
            .Where(m => m != null)
            .OrderBy(m => m.DeclaringType == typeof(LaunchScene) ? "" : m.DeclaringType.Name);
        foreach (var build in builders)
        {
            string name = build.DeclaringType.Name;
            Engine.RegisterScene(name.Substring(0, name.Length - "Scene".Length), (Action)Delegate.CreateDelegate(typeof(Action), build));
        }
    }

    // The plain parts the scene builders put together: an object under a parent, a label, a
    // clickable with its caption, a text input.

    public static GameObject Child(GameObject parent, string name, bool active)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    public static UILabel Label(GameObject parent, string name, string text)
    {
        var label = Child(parent, name, true).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    public static GameObject Button(GameObject parent, string name, string text)
    {
        var button = Child(parent, name, true);
        button.AddComponent<BoxCollider>();
        Label(button, "Label", text);
        return button;
    }

    public static UIInput Input(GameObject parent, string name, bool isPassword = false)
    {
        var go = Child(parent, name, true);
        go.AddComponent<BoxCollider>();
        var input = go.AddComponent<UIInput>();
        input.label = Label(go, "Label", null);
        input.isPassword = isPassword;
        return input;
    }
}
