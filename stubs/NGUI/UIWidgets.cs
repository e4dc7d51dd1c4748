// Stand-in for NGUI (the UI plug-in; no registry package): widgets (UIWidget, UILabel, UISprite, UITexture), their assets (UIAtlas, UIFont) and UIPanel/UIDrawCall. No rendering: widgets hold their state and report sizes for layout.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the state of NGUI widgets, atlases, fonts and panels without drawing anything. Setters
/// flag a widget as changed. Layout takes its size from relativeSize times the transform's scale,
/// and MakePixelPerfect writes sprite, texture or font pixel sizes into that scale. Enabling a
/// widget registers it with the UIPanel found among its parents, and disabling removes it from that
/// panel.
/// </summary>
public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mDepth;
    [SerializeField] protected Material mMat;
    [SerializeField] protected Texture mTex;
    protected UIPanel mPanel;
    protected bool mChanged = true;
    Transform mTrans;

    public virtual Color color { get { return mColor; } set { mColor = value; mChanged = true; } }
    public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; color = c; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; mChanged = true; } }
    public int depth { get { return mDepth; } set { mDepth = value; mChanged = true; } }
    public virtual Material material { get { return mMat; } set { mMat = value; } }
    public virtual Texture mainTexture { get { return mTex != null ? mTex : (material != null ? material.mainTexture : null); } set { mTex = value; mChanged = true; } }
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    // This project's addition: leave this widget out of NGUIMath bounds (e.g. a selection highlight).
    public bool ignoreCaculate;

    public UIPanel panel
    {
        get { if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject); return mPanel; }
        set { mPanel = value; }
    }

    // Size in local units before the transform's scale (NGUI 2.x: scale carries the pixel size).
    public virtual Vector2 relativeSize { get { return Vector2.one; } }

    public Vector2 localSize
    {
        get { Vector3 s = cachedTransform.localScale; Vector2 r = relativeSize; return new Vector2(r.x * s.x, r.y * s.y); }
    }

    // Offset of the geometry relative to the pivot, in relativeSize units (x right, y down).
    public Vector2 pivotOffset
    {
        get
        {
            Vector2 v = Vector2.zero;
            if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
            else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
            if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
            else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
            return v;
        }
    }

    public virtual void MarkAsChanged() { mChanged = true; }
    public void ParentHasChanged() { mPanel = null; mChanged = true; }
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = cachedTransform.localPosition;
        pos.x = Mathf.Round(pos.x); pos.y = Mathf.Round(pos.y);
        cachedTransform.localPosition = pos;
    }

    protected virtual void OnEnable() { mChanged = true; if (panel != null) panel.AddWidget(this); }
    protected virtual void OnDisable() { if (mPanel != null) mPanel.RemoveWidget(this); }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    [SerializeField] UIFont mFont;
    [SerializeField] string mText = "";
    [SerializeField] int mMaxLineWidth;
    [SerializeField] int mMaxLineCount;
    [SerializeField] bool mMultiline = true;
    [SerializeField] bool mEncoding = true;
    [SerializeField] bool mPassword;
    string mProcessedText;

    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;

    // This project's additions: a background sprite resized around the text.
    public UISprite background;
    public bool fixBackgroundSize;
    public Vector2 borderSize;

    public UIFont font { get { return mFont; } set { mFont = value; mProcessedText = null; mChanged = true; } }
    public string text
    {
        get { return mText; }
        set
        {
            string v = value ?? "";
            if (mText == v) return;
            mText = v; mProcessedText = null; mChanged = true;
            if (fixBackgroundSize) FitBackground();
        }
    }
    public int lineWidth { get { return mMaxLineWidth; } set { mMaxLineWidth = value; mProcessedText = null; } }
    public bool supportEncoding { get { return mEncoding; } set { mEncoding = value; mProcessedText = null; } }
    public override Material material { get { return mFont != null ? mFont.material : base.material; } set { base.material = value; } }

    public string processedText { get { if (mProcessedText == null) ProcessText(); return mProcessedText; } }

    // Glyph width as a fraction of the font size, used when the font cannot measure.
    const float CharWidth = 0.5f;

    // Wraps the text at lineWidth pixels (estimated from the font size) and keeps at most
    // maxLineCount lines; markup stays in the processed text, as NGUI keeps it.
    public void ProcessText()
    {
        string t = mPassword ? new string('*', mText.Length) : mText;
        var lines = new List<string>();
        float size = cachedTransform.localScale.x > 0f ? cachedTransform.localScale.x : 1f;
        int maxChars = mMaxLineWidth > 0 ? Mathf.Max(1, Mathf.FloorToInt(mMaxLineWidth / (size * CharWidth))) : int.MaxValue;
        foreach (string raw in t.Split('\n'))
        {
            string line = raw;
            while (VisibleLength(line) > maxChars && mMultiline)
            {
                int cut = CutIndex(line, maxChars);
                lines.Add(line.Substring(0, cut));
                line = line.Substring(cut);
            }
            lines.Add(line);
            if (!mMultiline) break;
        }
        if (mMaxLineCount > 0 && lines.Count > mMaxLineCount) lines.RemoveRange(mMaxLineCount, lines.Count - mMaxLineCount);
        mProcessedText = string.Join("\n", lines.ToArray());
    }

    int VisibleLength(string s) { return mEncoding ? NGUITools.StripSymbols(s).Length : s.Length; }

    int CutIndex(string s, int maxChars)
    {
        int visible = 0;
        for (int i = 0; i < s.Length; ++i)
        {
            int skip = mEncoding ? NGUITools.ParseSymbol(s, i) : 0;
            if (skip > 0) { i += skip - 1; continue; }
            if (visible == maxChars) return i;
            ++visible;
        }
        return s.Length;
    }

    public override Vector2 relativeSize
    {
        get
        {
            string[] lines = processedText.Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Mathf.Max(longest, VisibleLength(l));
            return new Vector2(Mathf.Max(longest * CharWidth, 0.5f), lines.Length);
        }
    }

    public override void MarkAsChanged() { mProcessedText = null; base.MarkAsChanged(); }

    public override void MakePixelPerfect()
    {
        if (mFont != null && mFont.size > 0) cachedTransform.localScale = new Vector3(mFont.size, mFont.size, 1f);
        base.MakePixelPerfect();
    }

    void FitBackground()
    {
        if (background == null) return;
        Vector2 size = localSize;
        background.cachedTransform.localScale = new Vector3(size.x + borderSize.x, size.y + borderSize.y, 1f);
    }
}

public class UISprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled }

    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    public Type type = Type.Simple;
    public float fillAmount = 1f;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; mChanged = true; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; mChanged = true; } }
    public UIAtlas.Sprite sprite { get { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; } }
    public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : base.material; } set { base.material = value; } }

    public override void MakePixelPerfect()
    {
        UIAtlas.Sprite sp = sprite;
        if (sp != null && type != Type.Sliced && type != Type.Tiled)
        {
            Vector3 s = cachedTransform.localScale;
            cachedTransform.localScale = new Vector3(Mathf.Round(sp.outer.width), Mathf.Round(sp.outer.height), s.z);
        }
        base.MakePixelPerfect();
    }
}

public class UITexture : UIWidget
{
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Rect uvRect { get { return mRect; } set { mRect = value; mChanged = true; } }

    public override void MakePixelPerfect()
    {
        Texture tex = mainTexture;
        if (tex != null)
        {
            Vector3 s = cachedTransform.localScale;
            cachedTransform.localScale = new Vector3(Mathf.Round(tex.width * mRect.width), Mathf.Round(tex.height * mRect.height), s.z);
        }
        base.MakePixelPerfect();
    }
}

public class UIAtlas : MonoBehaviour
{
    [System.Serializable]
    public class Sprite
    {
        public string name = "Unity Bug";
        public Rect outer = new Rect(0f, 0f, 1f, 1f);
    }

    public Material spriteMaterial;
    public List<Sprite> spriteList = new List<Sprite>();
    public UIAtlas replacement;

    public Sprite GetSprite(string name)
    {
        if (replacement != null) return replacement.GetSprite(name);
        if (string.IsNullOrEmpty(name)) return null;
        foreach (Sprite s in spriteList) if (s.name == name) return s;
        return null;
    }
}

public class UIFont : MonoBehaviour
{
    // This project's shared fonts, assigned at start-up.
    public static UIFont myh;
    public static UIFont myh18;

    public Material material;
    public UIAtlas atlas;
    public Font dynamicFont;
    public int dynamicFontSize = 16;
    public UIFont replacement;
    [SerializeField] int mSize = 16;

    public int size { get { return dynamicFont != null ? dynamicFontSize : mSize; } set { mSize = value; } }

    /// <summary>
    /// Empty in this stub, so labels that use the font are not told to rebuild, as NGUI's
    /// MarkAsDirty tells them.
    /// </summary>
    public void MarkAsDirty(string text) { }
}

public class UIPanel : MonoBehaviour
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = Vector4.zero;
    readonly List<UIWidget> mWidgets = new List<UIWidget>();

    public bool disableRefreshing;

    public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
    // Centre (x, y) and size (z, w) of the clipped area in the panel's local space.
    public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }

    public void AddWidget(UIWidget w)
    {
        if (w == null || mWidgets.Contains(w)) return;
        mWidgets.Add(w);
        w.panel = this;
    }

    public void RemoveWidget(UIWidget w) { if (w != null) mWidgets.Remove(w); }
    /// <summary>
    /// Here this only marks the registered widgets as changed; NGUI's Refresh also rebuilds the
    /// panel's draw calls at once, and this stub has no draw calls to rebuild.
    /// </summary>
    public void Refresh() { foreach (UIWidget w in mWidgets) if (w != null) w.MarkAsChanged(); }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, HardClip, AlphaClip, SoftClip }
}
