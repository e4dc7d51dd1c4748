// Stand-in for HUD Text, the NGUI add-on for floating text (no registry package): entries are child objects stacked upwards and removed when their stay time is over.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    class Entry
    {
        public GameObject go;
        public float timeLeft;
    }

    public UIFont font;
    public float spacing = 1.2f;
    readonly List<Entry> mList = new List<Entry>();

    public bool isVisible { get { return mList.Count > 0; } }

    // obj is shown with ToString() (numbers get a sign, as the add-on does).
    public void Add(object obj, Color c, float stayDuration)
    {
        if (!enabled) return;
        string text = obj is float || obj is int || obj is double ? string.Format("{0:+0;-0;0}", obj) : (obj != null ? obj.ToString() : "");
        UILabel label = NGUITools.AddWidget<UILabel>(gameObject);
        label.name = "hud";
        label.font = font;
        float size = font != null ? font.size : 16f;
        label.cachedTransform.localScale = new Vector3(size, size, 1f);
        label.text = text;
        label.color = c;
        Push(label.gameObject, stayDuration);
    }

    // This project's addition: stack a ready-made object (e.g. a chat board) for stayDuration seconds.
    public void Add(GameObject go, float stayDuration)
    {
        if (go == null) return;
        Transform t = go.transform;
        Vector3 scale = t.localScale;
        t.parent = transform;
        t.localScale = scale;
        Push(go, stayDuration);
    }

    void Push(GameObject go, float stayDuration)
    {
        mList.Insert(0, new Entry { go = go, timeLeft = stayDuration });
        Layout();
    }

    void Layout()
    {
        float y = 0f;
        foreach (Entry e in mList)
        {
            if (e.go == null) continue;
            Transform t = e.go.transform;
            t.localPosition = new Vector3(0f, y, t.localPosition.z);
            y += Mathf.Max(NGUIMath.CalculateRelativeWidgetBounds(t).size.y * t.localScale.y, 16f) * spacing;
        }
    }

    void Update()
    {
        float dt = Time.deltaTime;
        bool changed = false;
        for (int i = mList.Count - 1; i >= 0; --i)
        {
            Entry e = mList[i];
            e.timeLeft -= dt;
            if (e.go == null || e.timeLeft <= 0f)
            {
                if (e.go != null) Destroy(e.go);
                mList.RemoveAt(i);
                changed = true;
            }
        }
        if (changed) Layout();
    }
}
