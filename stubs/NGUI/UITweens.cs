// Stand-in for NGUI (the UI plug-in; no registry package): UITweener and the Tween* components. Tweens advance in Update by Time.deltaTime, apply their value, and on reaching the end fire onFinished / eventReceiver.callWhenFinished and disable themselves.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public delegate void OnFinished(UITweener tween);

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public OnFinished onFinished;
    // Destroy the component once a Once-style run has finished.
    public bool removeWhenFinished;

    bool mStarted;
    float mDelayLeft;
    float mAmountPerDelta = 1f;
    float mFactor;

    public float amountPerDelta
    {
        get
        {
            float wanted = duration > 0f ? 1f / duration : 1000f;
            if (Mathf.Abs(mAmountPerDelta) != wanted) mAmountPerDelta = mAmountPerDelta < 0f ? -wanted : wanted;
            return mAmountPerDelta;
        }
    }

    protected virtual void Update()
    {
        if (!mStarted) { mStarted = true; mDelayLeft = delay; }
        // This stub always runs on scaled game time. NGUI's tweener can run on unscaled time
        // through its ignoreTimeScale option.
        float dt = Time.deltaTime;
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f) return;
            dt = -mDelayLeft;
        }

        mFactor += amountPerDelta * dt;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
            else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
        }

        if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            current = this;
            if (onFinished != null) onFinished(this);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            current = null;
            // A handler may have restarted the tween; only stop if it is still at its end.
            if ((mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f))
            {
                enabled = false;
                if (removeWhenFinished) Destroy(this);
            }
        }
        else Sample(mFactor, false);
    }

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn: val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val)); break;
            case Method.EaseOut: val = Mathf.Sin(0.5f * Mathf.PI * val); break;
            case Method.EaseInOut: val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI); break;
            case Method.BounceIn: val = Bounce(val); break;
            case Method.BounceOut: val = 1f - Bounce(1f - val); break;
        }
        OnUpdate(val, isFinished);
    }

    static float Bounce(float val)
    {
        if (val < 0.363636f) return 7.5685f * val * val;
        if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
        if (val < 0.909090f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
        val -= 0.9545454f;
        return 7.5625f * val * val + 0.984375f;
    }

    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        enabled = true;
    }

    public void Reset()
    {
        mStarted = false;
        mFactor = mAmountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.mAmountPerDelta);
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    Transform mTrans;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    public Vector3 position { get { return cachedTransform.localPosition; } set { cachedTransform.localPosition = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { position = from * (1f - factor) + to * factor; }

    /// <summary>
    /// A zero duration does not finish at once in this stub. The tween runs at 1000 per second and
    /// reaches its end on the next Update. NGUI's Begin samples the end value and disables the
    /// tween immediately.
    /// </summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin(go, duration, go.transform.localPosition, pos); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 from, Vector3 to)
    {
        go.transform.localPosition = from;
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, 1f);
        comp.from = from;
        comp.to = to;
        comp.duration = duration;
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public bool updateTable;
    Transform mTrans;
    UITable mTable;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    public Vector3 scale { get { return cachedTransform.localScale; } set { cachedTransform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        scale = from * (1f - factor) + to * factor;
        if (updateTable)
        {
            if (mTable == null) mTable = NGUITools.FindInParents<UITable>(gameObject);
            if (mTable != null) mTable.repositionNow = true;
        }
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin(go, duration, go.transform.localScale, scale); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 from, Vector3 to)
    {
        go.transform.localScale = from;
        TweenScale comp = UITweener.Begin<TweenScale>(go, 1f);
        comp.from = from;
        comp.to = to;
        comp.duration = duration;
        return comp;
    }
}

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;
    public bool parentWhenFinished;
    Transform mTrans;
    Vector3 mPos, mScale;
    Quaternion mRot;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        if (mTrans == null) { mTrans = transform; mPos = mTrans.position; mRot = mTrans.rotation; mScale = mTrans.localScale; }
        if (from != null)
        {
            mTrans.position = from.position * (1f - factor) + to.position * factor;
            mTrans.localScale = from.localScale * (1f - factor) + to.localScale * factor;
            mTrans.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
        }
        else
        {
            mTrans.position = mPos * (1f - factor) + to.position * factor;
            mTrans.localScale = mScale * (1f - factor) + to.localScale * factor;
            mTrans.rotation = Quaternion.Slerp(mRot, to.rotation, factor);
        }
        if (parentWhenFinished && isFinished) mTrans.parent = to;
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = UITweener.Begin<TweenTransform>(go, 1f);
        comp.from = from;
        comp.to = to;
        comp.mTrans = null;
        comp.duration = duration;
        return comp;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    UIWidget mWidget;
    UIPanel mPanel;
    bool mFound;

    void Find()
    {
        if (mFound) return;
        mFound = true;
        mWidget = GetComponent<UIWidget>();
        if (mWidget == null) mPanel = GetComponent<UIPanel>();
    }

    public float alpha
    {
        get
        {
            Find();
            if (mWidget != null) return mWidget.alpha;
            if (mPanel != null) return mPanel.alpha;
            UIWidget w = GetComponentInChildren<UIWidget>();
            return w != null ? w.alpha : 1f;
        }
        set
        {
            Find();
            if (mWidget != null) mWidget.alpha = value;
            else if (mPanel != null) mPanel.alpha = value;
            else NGUITools.SetAlphaRecursive(gameObject, value);
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float from, float to)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, 1f);
        comp.alpha = from;
        return Setup(comp, duration, from, to);
    }

    static TweenAlpha Setup(TweenAlpha comp, float duration, float from, float to)
    {
        comp.from = from;
        comp.to = to;
        comp.duration = duration;
        return comp;
    }
}

/// <summary>
/// Only a UIWidget found on this object or a child is tinted here. NGUI's TweenColor can also drive
/// a Light or a renderer's material color.
/// </summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;
    UIWidget mWidget;

    // This project's accessor for the tinted widget.
    public UIWidget getWidget() { if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>(); return mWidget; }

    public Color color
    {
        get { UIWidget w = getWidget(); return w != null ? w.color : Color.black; }
        set { UIWidget w = getWidget(); if (w != null) w.color = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { color = Color.Lerp(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, 1f);
        comp.from = comp.color;
        comp.to = color;
        comp.duration = duration;
        return comp;
    }
}
