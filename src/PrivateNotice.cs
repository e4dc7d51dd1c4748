/*
 * Plays the on-screen streak display for the local player's kills. Each private kill notice and
 * each blow event starts a coroutine after a 0.2-second delay. The coroutines share one panel and
 * two generation counters. Each new display raises a counter, and only the coroutine whose
 * captured value is still current may hide the panel. Later notices therefore extend the display
 * instead of cutting it short. Score gains fly to a target widget and are dispatched as
 * Data_Plus_Score only when they land.
 */
using UnityEngine;
using System.Collections;
using client;

public class PrivateNotice : MonoBehaviour {
    public GameObject panel;
    public GameObject plate;
    public GameObject plate2;
    public GameObject[] kills;
    public GameObject godlike;
    public GameObject blowObj;
    public UISprite headshot;
    public UISprite killMatrix;
    public UISprite infection;
    public UISprite breakShield;
    public UISprite killCounts;
    public GameObject scoreObj;
    public UILabel score;
    public GameObject killScore;
    public GameObject scoreDes;
    /// <summary>
    /// These are generation counters for Sustain/DelayBlow and for Godlike. They are reset to 0
    /// when their display hides, and a nonzero godlikeIndex stops DelayBlow from hiding the panel.
    /// </summary>
    int sustainIndex = 0;
    int godlikeIndex = 0;

    public void Awake()
    {
        panel.SetActive(false);
        plate.SetActive(false);
        plate2.SetActive(false);
        godlike.SetActive(false);
        blowObj.SetActive(false);
    }

    public void OnEnable()
    {
        EventManager.AddListener(BattleEvent.Notice_Private, onNoticePrivate);
        BattleEvent.NoticeBlow += onNoticeBlow;
    }

    public void OnDisable()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Private, onNoticePrivate);
        // Assigning null removes every handler on NoticeBlow, not only this component's.
        BattleEvent.NoticeBlow = null;
    }
    #region 2014/11/12 连杀显示
    void onNoticePrivate(GameEvent evt) {
        StartCoroutine(DelayNotice((PrivateKillNotice)evt.data));
    }

    void onNoticeBlow()
    {
        StartCoroutine(DelayBlow());
    }

    IEnumerator DelayBlow()
    {
        yield return new WaitForSeconds(0.2f);
        // A blow arriving while the panel is already visible is ignored.
        if (!panel.activeSelf)
        {
            int sustainIndex = ++this.sustainIndex;
            panel.SetActive(true);
            blowObj.SetActive(true);
            panel.transform.localScale = Vector3.zero;
            var tween = TweenScale.Begin(panel, 0.1f, Vector3.one);
            tween.method = UITweener.Method.EaseIn;
            yield return new WaitForSeconds(2.5f);
            blowObj.SetActive(false);
            // The panel hides only if no later Sustain or DelayBlow has started and no Godlike
            // display is running.
            if (this.sustainIndex == sustainIndex && godlikeIndex == 0)
            {
                this.sustainIndex = 0;
                panel.SetActive(false);
            }
        }
    }

    IEnumerator DelayNotice(PrivateKillNotice killInfo) {

        yield return new WaitForSeconds(0.2f);

        // The flown amount is base plus combo score, for example 100 + 50 = 150.
        var plus = killInfo.score + killInfo.comboscore;
        // Eight or more consecutive kills take the godlike path instead of the streak icons.
        if (killInfo.combokill >= 8)
        {
            KillType(PrivateKillNotice.Type.SuperGod);
            StartCoroutine(Godlike(plus));
        }else{
            KillType(killInfo.killtype);
            if(killInfo.killtype == PrivateKillNotice.Type.Normal){
                // For example, combokill 3 selects the sprite "Icon_kill3".
                killCounts.spriteName = "Icon_kill" + killInfo.combokill;
            }
            // Earlier streak icons are switched on at once. For example, with combokill 4 and six
            // icons, kills[0..2] are shown and Sustain slides in kills[3].
            int count = Mathf.Min(killInfo.combokill - 1, kills.Length);
            for (int i = 0; i < count;++i ){
                if(!kills[i].activeSelf){
                    kills[i].SetActive(true);
                }
            }
            StartCoroutine(Sustain(killInfo.combokill - 1, plus));
        }
    }

    void KillType(PrivateKillNotice.Type type)
    {
        // The sprite matching the type is shown and the other three are hidden, so SuperGod hides
        // all four.
        headshot.gameObject.SetActive(type == PrivateKillNotice.Type.HeadShot);
        infection.gameObject.SetActive(type == PrivateKillNotice.Type.Infection);
        killCounts.gameObject.SetActive(type == PrivateKillNotice.Type.Normal);
        killMatrix.gameObject.SetActive(type == PrivateKillNotice.Type.KillMatrix);
    }

    IEnumerator Sustain(int index, int plus)
    {
        int sustainIndex = ++this.sustainIndex;
        if (!panel.activeSelf)
        {
            // Six icons give half = 3, so indices 0–2 use plate and 3 and above use plate2. This
            // choice is made only when the panel opens.
            int half = kills.Length / 2;
            plate.SetActive(index < half);
            plate2.SetActive(index >= half);
            panel.SetActive(true);
            panel.transform.localScale = Vector3.zero;
            var tween2 = TweenScale.Begin(panel, 0.1f, Vector3.one);
            tween2.method = UITweener.Method.EaseIn;
        }

        yield return new WaitForSeconds(0.1f);
        // Once the streak is longer than the icon array, no new icon is inserted.
        if (index < kills.Length)
        {
            StartCoroutine(Inserting(kills[index]));
            yield return new WaitForSeconds(0.125f);
        }

        if(plus>0){
            StartCoroutine(FlyScore(plus));
        }
        // The total is 0.1 + 0.125 + 2.275 = 2.5 seconds, matching DelayBlow's hold time.
        yield return new WaitForSeconds(2.275f);
        if (this.sustainIndex == sustainIndex)
        {
            this.sustainIndex = 0;
            plate.SetActive(false);
            plate2.SetActive(false);
            panel.SetActive(false);
            for (int i = 0; i < kills.Length; ++i)
            {
                kills[i].SetActive(false);
            }
        }
    }

    IEnumerator Inserting(GameObject kill)
    {
        float temp = 0;
        var position = kill.transform.localPosition;
        // The icon starts 200 units along its up vector and slides back to its resting position
        // over 0.125 seconds.
        var moveBy = kill.transform.up * 200f + position;
        kill.transform.localPosition = moveBy;
        kill.SetActive(true);
        const float d = 0.125f;
        while (temp <= d)
        {
            temp += Time.deltaTime;
            kill.transform.localPosition = Vector3.Lerp(moveBy, position, temp / d);
            yield return 0;
        }
        // This snaps the icon exactly to its rest position after the last frame step.
        kill.transform.localPosition = position;
    }

    IEnumerator FlyScore(int plus)
    {

        // The spawned label pops to double scale and back, flies to scoreDes, and is then
        // destroyed.
        var obj = Spawner.Create(killScore, false, true);
        obj.transform.parent = scoreObj.transform.parent;
        obj.transform.localPosition = Vector3.up * 128f;
        obj.transform.localRotation = scoreObj.transform.localRotation;
        obj.transform.localScale = Vector3.one;
        obj.GetComponent<KillScore>().Text = plus.ToString();

        TweenScale.Begin(obj, 0.25f, Vector3.one*2);
        yield return new WaitForSeconds(0.25f);
        TweenScale.Begin(obj, 0.25f, Vector3.one);

        yield return new WaitForSeconds(0.25f);
        float temp = 0;
        const float ds = 0.3f;
        while(temp< ds)
        {
            temp += Time.deltaTime;
            obj.transform.position = Vector3.Lerp(scoreObj.transform.position, scoreDes.transform.position, temp/ds);
            yield return 0;
        }
        GameObject.Destroy(obj);
        // The score total is updated only after the flight finishes, about 0.8 seconds after
        // FlyScore starts.
        EventManager.Dispatch(BattleEvent.Data_Plus_Score, plus);
    }

    IEnumerator Godlike(int plus){
        int godlikeIndex = ++this.godlikeIndex; 
        if (!panel.activeSelf)
        {
            panel.SetActive(true);
            godlike.SetActive(true);     
        }
        // The bounce replays on every godlike notice, even when the panel is already showing.
        panel.transform.localScale = Vector3.zero;
        var tween2 = TweenScale.Begin(panel, 0.25f, Vector3.one);
        tween2.method = UITweener.Method.BounceIn;

        if (plus > 0)
        {
            StartCoroutine(FlyScore(plus));
        }
        yield return new WaitForSeconds(1.75f);

        // Only the most recent Godlike call shrinks the panel over 0.25 seconds and hides it.
        if (this.godlikeIndex == godlikeIndex)
        {
            tween2 = TweenScale.Begin(panel, 0.25f, Vector3.zero);
            tween2.method = UITweener.Method.EaseInOut;
            yield return new WaitForSeconds(0.25f);
            this.godlikeIndex = 0;
            godlike.SetActive(false);

            panel.SetActive(false);
        }
    }
    #endregion
}
