/*
 * Runs a tutorial overlay keyed by guide id. Show looks up the guide record, plays its audio and
 * either opens one of three full-screen picture panels (ids 2, 11 and 15) or puts the record's
 * content in the center label. Clicking the center label either completes step 1 or points the
 * indicator at a UI object supplied by GreenPanel, shows the tip and picture, and reports the task
 * as received to AGreenGuider. The indicator slides toward its target over half a second and then
 * tracks it every frame; slipIndex and indicateTrans let a newer request cancel older coroutines.
 * Picture panels ignore background clicks for two seconds after they open.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class GreenParts : MonoBehaviour
{
    public GuideLabel center;
    public GlintLabel indicator;
    public GuideLabel handheld;
    public GuideLabel detail;
    public GuideLabel detail2;
    public GameObject bg;
    public GameObject tipPanel;
    public UILabel tipTitle;
    public UILabel tipDetail;
    public UITexture guidePic;
    public AudioClip clickAudio;
    /// <summary>
    /// Record for the current step, set by Show; Indicate(int) reads its indicator, title, tip and
    /// pic fields with no null check, so a Show that finds its id must come first.
    /// </summary>
    private com.syvanex.data.GameGuide guideData;

    /// <summary>
    /// Transform the indicator is tracking; Following keeps looping only while this still equals
    /// its own target, so setting it to null or another transform ends that loop on the next frame.
    /// </summary>
    private Transform indicateTrans;

    protected void Awake()
    {
        center.Click += OnCenterClick;
        UIEventListener.Get(bg).onClick += OnBGClicked;
    }

    protected void OnDestroy()
    {
        // Clears every subscriber to the center label's Click, not only the one added in Awake.
        center.Click = null;
    }

    public void Show(int guideid)
    {
        // HideAll(false) hides the indicator, the tip panel and the background but leaves the
        // center label as it is; the background is turned back on right after.
        HideAll(false);
        NGUITools.SetActive(bg, true);
        guideData = GuideConfigs.Instance.GetGuide(guideid);
        if (guideData != null)
        {
            var audio = AudioTools.PlayAudio(guideData.audio0);
            // Picture steps skip the text: FullPic shows the panel, hides the center label and
            // records showTime.
            if (FullPic(guideid))
                return;
            Show(guideData.content, audio == null ? 0.5f : audio.length);
        }
    }

    /// <summary>
    /// 跟随到游戏UI元素
    /// </summary>
    public void Indicate(GameObject go, string content)
    {
        // The content argument is not used; the indicator text always comes from
        // guideData.indicator. With no target or no loaded guide, the indicator is hidden and
        // following stops.
        if (go != null && guideData != null)
        {
            TransIndicator(guideData.indicator, go.transform);
        }
        else
        {
            if (indicator.gameObject.activeSelf)
                indicator.gameObject.SetActive(false);
            indicateTrans = null;
        }
    }

    public void ShowBG()
    {
        NGUITools.SetActive(bg, true);
    }

    private void Show(string content, float time)
    {
        center.Text = content;
        if (!center.gameObject.activeSelf)
            center.gameObject.SetActive(true);
    }

    /// <summary>
    /// With the default full = true the center label is hidden as well; the background is turned
    /// off in every case.
    /// </summary>
    private void HideAll(bool full = true)
    {
        if (indicator.gameObject.activeSelf)
            indicator.gameObject.SetActive(false);

        CloseTip();

        if (full)
        {
            if (center.gameObject.activeSelf)
                center.gameObject.SetActive(false);
        }
        NGUITools.SetActive(bg, false);
    }

    public void CloseTip()
    {
        if (tipPanel.activeSelf)
            tipPanel.SetActive(false);
    }

    private void OnCenterClick()
    {
        NGUITools.SetActive(bg, false);
        NGUITools.PlaySound(clickAudio);
        // A click on a picture step just opens that step's picture panel again and stops here.
        if (FullPic(AGreenGuider.CurrentID))
            return;
        switch (AGreenGuider.CurrentID)
        {
            case 1:
                AGreenGuider.TaskComplete();
                break;

            default:
                // Every other step points at its UI object and shows its tip, then hides the text
                // and tells AGreenGuider the task was received.
                Indicate(AGreenGuider.CurrentID);
                if (center.gameObject.activeSelf)
                    center.gameObject.SetActive(false);
                AGreenGuider.TaskReceive();
                break;
        }
    }

    private void OnHandheldClick()
    {
        // Clicks within two seconds of the panel opening are ignored: shown at 10.0, a click at
        // 11.5 is dropped and one at 12.0 is accepted.
        if (Time.time < showTime + 2)
            return;
        handheld.gameObject.SetActive(false);
        NGUITools.SetActive(bg, false);
        if (AGreenGuider.CurrentID == 2)
            AGreenGuider.TaskComplete();

    }

    private void OnDetailClick()
    {
        if (Time.time < showTime + 2)
            return;
        detail.gameObject.SetActive(false);
        NGUITools.SetActive(bg, false);
        if (AGreenGuider.CurrentID == 11)
            AGreenGuider.TaskComplete();
    }

    private void OnDetail2Click()
    {
        if (Time.time < showTime + 2)
            return;
        detail2.gameObject.SetActive(false);
        NGUITools.SetActive(bg, false);
        if (AGreenGuider.CurrentID == 15)
            AGreenGuider.TaskComplete();
    }

    private void OnBGClicked(GameObject go)
    {
        // Background clicks are routed only on picture steps 2, 11 and 15; on any other step they
        // do nothing.
        switch (AGreenGuider.CurrentID)
        {
            case 2:
                OnHandheldClick();
                break;

            case 11:
                OnDetailClick();
                break;
            case 15:
                OnDetail2Click();
                break;
        }
    }

    /// <summary>
    /// Time the current picture panel opened, written by FullPic and read by the three picture
    /// click handlers.
    /// </summary>
    private float showTime;
    /// <summary>
    /// Returns true and opens the matching panel only for ids 2, 11 and 15; any other id leaves the
    /// UI unchanged and returns false.
    /// </summary>
    bool FullPic(int guideid)
    {
        switch (guideid)
        {
            case 2:
                handheld.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                showTime = Time.time;
                return true;

            case 11:
                detail.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                showTime = Time.time;
                return true;

            case 15:
                detail2.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                showTime = Time.time;
                return true;
        }
        return false;
    }

    /*指示器*/
    int slipIndex = 0;
    public void Indicate(int guideid)
    {
        // With no GreenPanel instance or no object for this id, indicateTrans is cleared so any
        // Following stops, but the indicator stays where it is.
        GameObject go = GreenPanel.Instance == null ? null : GreenPanel.Instance.GetIndicateObj(guideid);
        if (go != null)
        {
            TransIndicator(guideData.indicator, go.transform);
        }
        else
        {
            indicateTrans = null;
        }

        //描述
        if (string.IsNullOrEmpty(guideData.title) && string.IsNullOrEmpty(guideData.tip))
            return;
        if (!tipPanel.activeSelf)
            tipPanel.SetActive(true);
        tipTitle.text = guideData.title;
        tipDetail.text = guideData.tip;

        //图片
        if (!string.IsNullOrEmpty(guideData.pic) && gameObject.activeInHierarchy)
        {
            StartCoroutine(RenderGuidePic(guideData.pic));

        }
        else
            guidePic.mainTexture = null;
    }

    IEnumerator RenderGuidePic(string name)
    {
        // Resolves the path through CsRoleMgr and waits for the level's AssetLoader; with no Level
        // instance the texture is left unchanged.
        var guidePicPath = CsRoleMgr.instance.GetGuidePath(name);
        AssetLoader loader = Level.Instance ? Level.Instance.AssetLoader : null;
        if (loader != null)
        {
            yield return loader.Load(guidePicPath, true);
            guidePic.mainTexture = AssetLoader.getResource<Texture2D>(guidePicPath) as Texture2D;
        }
    }

    /// <summary>
    /// 转换指示
    /// </summary>
    void TransIndicator(string text, Transform des, bool local = false, GlintDirection dir= GlintDirection.Down)
    {
        // Starts a new slide on every call; older slides and follows are cancelled through
        // slipIndex and indicateTrans.
        StartCoroutine(Slipping(text, des, local, dir));
    }


    IEnumerator Slipping(string text, Transform desTrans, bool local, GlintDirection dir)
    {
        int index = ++slipIndex;
        indicator.Text = text;
        // The indicator is reset to the origin, then slerped from Vector3.zero toward the target's
        // world position captured once at the start; at time 0.25 the fraction is 0.25 / 0.5 =
        // 0.5.
        indicator.transform.localPosition = Vector3.zero;
        indicator.Set(dir);
        NGUITools.SetActive(indicator.gameObject, true);
        var time = 0f;
        var des = desTrans.position;
        // Ends when a newer slide has started or half a second has passed.
        while(index == slipIndex && time < 0.5f)
        {
            time += Time.deltaTime;
            if(local)
                indicator.transform.localPosition = Vector3.Slerp(Vector3.zero, des, time/0.5f);
            else
                indicator.transform.position = Vector3.Slerp(Vector3.zero, des, time/0.5f);
            yield return 0;
        }

        // Only the latest slide hands over to per-frame tracking of the live transform.
        if(index == slipIndex)
            StartCoroutine(Following(desTrans, local));

    }

    IEnumerator Following(Transform target , bool local)
    {
        // Taking over indicateTrans makes any earlier Following loop exit. Both branches copy the
        // target's world position, including in local mode.
        indicateTrans = target;
        while(indicateTrans == target)
        {
            if(local)
                indicator.transform.localPosition = indicateTrans.position;
            else
                indicator.transform.position = indicateTrans.position;
            yield return 0;
        }
    }
}
