// Stand-in for NGUI (the UI plug-in; no registry package): NGUITools and NGUIMath helpers, written from what the game calls.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    // No audio in this build: the call is accepted and nothing plays.
    public static AudioSource PlaySound(AudioClip clip) { return null; }
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) { return null; }

    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    // NGUI 2.x activates the object and its whole subtree.
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state)
        {
            foreach (Transform t in AllChildren(go.transform)) t.gameObject.SetActive(true);
            go.SetActive(true);
        }
        else go.SetActive(false);
    }

    static List<Transform> AllChildren(Transform root)
    {
        var list = new List<Transform>();
        for (int i = 0; i < root.childCount; ++i)
        {
            Transform c = root.GetChild(i);
            list.Add(c);
            list.AddRange(AllChildren(c));
        }
        return list;
    }

    public static GameObject AddChild(GameObject parent) { return AddChild(parent, (GameObject)null); }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        if (prefab != null) go.name = prefab.name;
        if (parent != null) Attach(parent.transform, go);
        return go;
    }

    // This project's overload: attach under a Transform.
    public static GameObject AddChild(Transform parent, GameObject prefab)
    {
        return AddChild(parent != null ? parent.gameObject : null, prefab);
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    static void Attach(Transform parent, GameObject go)
    {
        Transform t = go.transform;
        t.parent = parent;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.gameObject.layer;
    }

    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        T w = AddChild<T>(go);
        w.depth = CalculateNextDepth(go);
        return w;
    }

    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    public static T FindInParents<T>(this GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    // This project's helper: first T on the object or any child, inactive ones included.
    public static T GetInChild<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        T[] all = go.GetComponentsInChildren<T>(true);
        return all.Length > 0 ? all[0] : null;
    }

    public static T[] FindActive<T>() where T : Component
    {
        var list = new List<T>();
        foreach (Object o in Object.FindObjectsOfType(typeof(T)))
        {
            T c = (T)o;
            if (c.gameObject.activeInHierarchy) list.Add(c);
        }
        return list.ToArray();
    }

    public static GameObject GetRoot(GameObject go)
    {
        if (go == null) return null;
        Transform t = go.transform;
        while (t.parent != null) t = t.parent;
        return t.gameObject;
    }

    public static bool IsChild(Transform parent, Transform child)
    {
        if (parent == null || child == null) return false;
        for (Transform t = child; t != null; t = t.parent) if (t == parent) return true;
        return false;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i) SetLayer(t.GetChild(i).gameObject, layer);
    }

    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in Camera.allCameras) if ((cam.cullingMask & mask) != 0) return cam;
        foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
        {
            Camera cam = (Camera)o;
            if ((cam.cullingMask & mask) != 0) return cam;
        }
        return null;
    }

    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        if (obj is GameObject) ((GameObject)obj).transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }

    public static void SetAlphaRecursive(GameObject go, float alpha)
    {
        if (go == null) return;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.alpha = alpha;
    }

    // Drops NGUI colour markup ([rrggbb] and [-]) from the text.
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text)) return text ?? "";
        var sb = new System.Text.StringBuilder(text.Length);
        for (int i = 0; i < text.Length; ++i)
        {
            int skip = ParseSymbol(text, i);
            if (skip > 0) { i += skip - 1; continue; }
            sb.Append(text[i]);
        }
        return sb.ToString();
    }

    // Length of a colour symbol starting at index, or 0 if there is none.
    public static int ParseSymbol(string text, int index)
    {
        if (text[index] != '[') return 0;
        if (index + 2 < text.Length && text[index + 1] == '-' && text[index + 2] == ']') return 3;
        if (index + 7 < text.Length && text[index + 7] == ']')
        {
            for (int i = 1; i <= 6; ++i) if (!System.Uri.IsHexDigit(text[index + i])) return 0;
            return 8;
        }
        return 0;
    }
}

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }

    // Bounds of every widget under 'content', expressed in the local space of 'root'.
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform content)
    {
        var widgets = new List<UIWidget>();
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>()) if (!w.ignoreCaculate) widgets.Add(w);
        if (widgets.Count == 0) return new Bounds(Vector3.zero, Vector3.zero);
        Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        Matrix4x4 toLocal = root.worldToLocalMatrix;
        foreach (UIWidget w in widgets)
        {
            Vector2 size = w.relativeSize;
            Vector2 offset = w.pivotOffset;
            float x0 = offset.x * size.x, x1 = (offset.x + 1f) * size.x;
            float y0 = (offset.y - 1f) * size.y, y1 = offset.y * size.y;
            Vector3[] corners = { new Vector3(x0, y0, 0f), new Vector3(x1, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f) };
            Matrix4x4 m = toLocal * w.cachedTransform.localToWorldMatrix;
            foreach (Vector3 c in corners)
            {
                Vector3 p = m.MultiplyPoint3x4(c);
                vMin = Vector3.Min(vMin, p);
                vMax = Vector3.Max(vMax, p);
            }
        }
        Bounds b = new Bounds(vMin, Vector3.zero);
        b.Encapsulate(vMax);
        return b;
    }
}
