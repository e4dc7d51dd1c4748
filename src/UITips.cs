/*
 * Drives one tooltip, the last awakened instance, through static ShowText and HideText, which do
 * nothing when no instance exists. Awake caches the transform and hides the label and background;
 * ShowText shows them at a transform's position, or the origin for null, clamps x so the label
 * width stays on screen, and shifts it 64 units vertically toward the centre.
 */
using UnityEngine;

public class UITips : MonoBehaviour
{
    private static UITips mInstance;

    public UILabel text;
    public UISprite background;
    public float zValue = -50f;

    private Transform cachedTrans;
    private Camera uiCamera;

    protected void Awake()
    {
        mInstance = this;
        cachedTrans = this.transform; uiCamera = NGUITools.FindCameraForLayer(this.gameObject.layer);
        Show(false);
    }

    protected void OnDestroy()
    {
        mInstance = null;
    }

    private void Show(bool visible)
    {
        this.text.gameObject.SetActive(visible);
        this.background.gameObject.SetActive(visible);
    }

    private void SetText(string tooltipText, Transform trans, float ox = 0, float oy = 0)
    {
        // Null or empty text changes nothing, so an earlier tip stays shown.
        if (text != null && !string.IsNullOrEmpty(tooltipText))
        {
            mInstance.Show(true);
            text.text = tooltipText;
            
            // 考虑是否出界
            Vector3 pos = trans != null ? trans.position : Vector3.zero;
            // Clamping happens in units divided by the parent's y scale: with width 800 and
            // lineWidth 200, x is kept within -300 to 300.
            Vector3 lp = (pos / cachedTrans.parent.lossyScale.y);
            lp.x = Mathf.Clamp(lp.x, (-Screen.width + text.lineWidth) * 0.5f, (Screen.width - text.lineWidth) * 0.5f);
            pos = lp * cachedTrans.parent.lossyScale.y;
            cachedTrans.position = pos;

            Vector3 v = cachedTrans.localPosition;
            v.x += ox;
            v.y += oy + (pos.y > 0 ? -64 : 64);
            v.z = zValue;
            cachedTrans.localPosition = v;
        }
    }

    public static void ShowText(string tooltipText, Transform trans, float ox = 0, float oy = 0)
    {
        if (mInstance != null)
        {
            mInstance.SetText(tooltipText, trans, ox, oy);
        }
    }

    public static void HideText()
    {
        if (mInstance != null)
        {
            mInstance.Show(false);
        }
    }
}
