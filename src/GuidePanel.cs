/*
 * Older tutorial overlay keyed by GameGuider.GuideID. Show fills the center label, and for ids 14
 * and 25 also points the indicator at once. A center click completes the listed ids, swaps in the
 * picture label for id 3, or points the indicator at one of the fixed control objects, shows the
 * tip and reports the task as received. The indicator slides to a position captured once and stays
 * there rather than following.
 */
using UnityEngine;
using com.syvanex.data;
using System.Collections;

public class GuidePanel : MonoBehaviour
{
    public GuideLabel center;
    public GlintLabel indicator;
    public GuideLabel guidePic;
    public GameObject tipPanel;
    public UILabel tipTitle;
    public UILabel tipDetail;
    public GameObject ammo;
    public GameObject energy;
    public GameObject pose;
    public GameObject jump;
    public GameObject weapon;
    public GameObject rocker;
    public GameObject trigger;
    public AudioClip clickAudio;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so the most recently awakened panel wins and the
    /// value is null after it is destroyed.
    /// </summary>
    public static GuidePanel Instance
    {
        get;
        private set;
    }

    protected void Awake()
    {
        Instance = this;
        center.Click += OnCenterClick;
        guidePic.Click += OnGuidePic;
    }

    protected void OnDestroy()
    {
        Instance = null;
    }

    private GameGuide guideData;

    public void Show(int guideid)
    {
        // Keeps the center label visible; only the indicator and the tip are hidden.
        HideAll(false);

        guideData = GuideConfigs.Instance.GetGuide(guideid);
        if (guideData != null)
        {
            Show(guideData.content);
        }

        // Steps 14 and 25 show their pointer together with the text; both are also in the
        // completion list, so clicking the text finishes them.
        if (guideid == 14 || guideid == 25)
            Indicate(guideid);
    }

    /// <summary>
    /// 跟随到游戏UI元素
    /// </summary>
    public void Indicate(GameObject go, string content)
    {
        if (go != null && guideData != null)
        {
            // content is unused; the target's position is copied now, so later moves of go are not
            // tracked.
            TransIndicator(guideData.indicator, go.transform.position);
        }
    }

    private void Show(string content)
    {
        center.Text = content;
        if (!center.gameObject.activeSelf)
            center.gameObject.SetActive(true);
    }

    private void HideAll(bool full = true)
    {
        if (indicator.gameObject.activeSelf)
            indicator.gameObject.SetActive(false);
        if (tipPanel.activeSelf)
            tipPanel.SetActive(false);

        if (full)
        {
            if (center.gameObject.activeSelf)
                center.gameObject.SetActive(false);
        }
    }

    private void OnCenterClick()
    {
        NGUITools.PlaySound(clickAudio);
        switch (GameGuider.GuideID)
        {
            case 1:
            case 2:
            case 4:
            case 5:
            case 8:
            case 9:
            case 14:
            case 19:
            case 21:
            case 24:
            case 25:
            case 26:
            case 27:
            case 29:
            case 30:
                GameGuider.TaskComplete();
                break;

            case 3:
                // Step 3 swaps the text for the picture label; the step completes in OnGuidePic.
                guidePic.gameObject.SetActive(true);
                center.gameObject.SetActive(false);
                break;

            default:
                // Steps not listed above point at their control, hide the text and are reported as
                // received rather than complete.
                Indicate(GameGuider.GuideID);
                if (center.gameObject.activeSelf)
                    center.gameObject.SetActive(false);
                GameGuider.TaskReceive();
                break;
        }
    }

    private void OnGuidePic()
    {
        guidePic.gameObject.SetActive(false);
        // Closing the picture completes the step only if the current id is still 3.
        if (GameGuider.GuideID == 3)
            GameGuider.TaskComplete();
    }

    /*指示器*/
    int slipIndex = 0;
    void Indicate(int guideid)
    {
        // Maps each step to the control it points at; id 25 points right at the energy object.
        // Unlisted ids move nothing but can still show a tip.
        switch (guideid)
        {
            case 6:
            case 7:
            case 11:
            case 12:
            case 13:
                TransIndicator(guideData.indicator, trigger.transform.position);
                break;

            case 10:
                TransIndicator(guideData.indicator, rocker.transform.position);
                break;

            case 15:
                TransIndicator(guideData.indicator, ammo.transform.position);
                break;
            case 17:
                TransIndicator(guideData.indicator, weapon.transform.position);
                break;

            case 20:
            case 22:
                TransIndicator(guideData.indicator,pose.transform.position);
                break;

            case 23:
                TransIndicator(guideData.indicator,jump.transform.position);
                break;
            case 14:
                TransIndicator(guideData.indicator, ammo.transform.position);
                break;
            case 25:
                TransIndicator(guideData.indicator, energy.transform.position, false, GlintDirection.Right);
                break;
        }

        //描述
        if (string.IsNullOrEmpty(guideData.title) && string.IsNullOrEmpty(guideData.tip))
            return;
        if (!tipPanel.activeSelf)
            tipPanel.SetActive(true);
        tipTitle.text = guideData.title;
        tipDetail.text = guideData.tip;
    }

    /// <summary>
    /// 转换指示
    /// </summary>
    void TransIndicator(string text, Vector3 des, bool local=false, GlintDirection dir=GlintDirection.Down)
    {
        StartCoroutine(Slipping(text, des, local, dir));
    }


    IEnumerator Slipping(string text, Vector3 des, bool local, GlintDirection dir)
    {
        // Captures this slide's number; a later Slipping call makes the loop and the final
        // placement skip.
        int index = ++slipIndex;
        indicator.Text = text;
        indicator.transform.localPosition = Vector3.zero;
        indicator.Set(dir);
        NGUITools.SetActive(indicator.gameObject, true);
        var time = 0f;
        while(index == slipIndex && time < 0.5f)
        {
            time += Time.deltaTime;
            if(local)
                indicator.transform.localPosition = Vector3.Slerp(Vector3.zero, des, time/0.5f);
            else
                indicator.transform.position = Vector3.Slerp(Vector3.zero, des, time/0.5f);
            yield return 0;
        }

        // A slide that was not cancelled ends with the indicator set exactly to des.
        if(index == slipIndex)
        {
            if(local)
                indicator.transform.localPosition = des;
            else
                indicator.transform.position = des;
        }
    }
}
