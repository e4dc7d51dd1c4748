/*
 * Runs one timed scoring round. Connect resets the score and starts the Connection coroutine,
 * which spawns the hero, counts down a 90-second clock and moves to the next configured wave every
 * 10 seconds. Each wave starts up to six emission coroutines that instantiate harrows at near,
 * middle and far spawn points and boxes along a track. Every actant is registered under an id from
 * one shared counter in one of four dictionaries, which Get, Remove and Explode search by that id.
 * The round ends through timeout, RangeEnd or RoleQuit, and each of these stops the loop.
 */
using System.Collections;
using UnityEngine;

public class RangeServer : MonoBehaviour {
    public const int EndToQuit = 3;
    /// <summary>
    /// Round length in seconds; Connection loads it into surplusTime and counts it down by frame
    /// time.
    /// </summary>
    public const int Duration = 90;
    public const int CrazyRate = 2;
    /// <summary>
    /// Seconds the crazy state lasts; the Connection loop lowers crazyTime only while crazy is
    /// true.
    /// </summary>
    public const int CrazyTime = 20;
    public const int CrazyAudio = 1102;
    /// <summary>
    /// Depth spread for box points: the int overload of Random.Range gives a whole z offset from -2
    /// to 1, since its upper bound is excluded.
    /// </summary>
    public const int BoxZoneRange = 2;
    /// <summary>
    /// Score multipliers handed to each harrow by spawn band: 1 near, 1.5 middle, 2 far.
    /// </summary>
    public const float NearRate = 1;
    public const float MiddlearRate = 1.5f;
    public const float FarRate = 2;
    public const float BoxRate = 1;

    public static RangeServer Instance { get; private set; }

    public bool Timeout { get; private set; }

    private bool crazy;
    private float crazyTime = CrazyTime;
    public bool Crazy {
        get {
            return crazy;
        }
        // Every assignment restarts the 20-second timer, and only switching on plays the music;
        // the Connection loop ends crazy by writing the field directly, so expiry neither plays
        // music nor resets the timer.
        set {
            if (value) {
                Level.Instance.PlayMusic(CrazyAudio, false);
            }
            crazy = value;
            crazyTime = CrazyTime;
        }
    }
    public float ScoreRate {
        get {
            return Crazy ? 2 : 1;
        }
    }

    /// <summary>
    /// Current wave configuration, set by Connect and replaced on each wave change; running
    /// emission coroutines read it on every step, so coroutines started by an earlier wave pick up
    /// the new wave's gaps and ids.
    /// </summary>
    private com.syvanex.data.RangeWave wave;
    /// <summary>
    /// Wave number shown on the callboard; it is incremented before display, so the first change
    /// shows 2.
    /// </summary>
    private int waveIndex = 1;
    /// <summary>
    /// Shared counter for harrows and boxes, so ids stay distinct across all four dictionaries
    /// until ResetData sets it back to 0.
    /// </summary>
    private int instanceId;
    /// <summary>
    /// Seconds left in the round; lowered each frame by the Connection loop and raised by AddTime.
    /// </summary>
    private float surplusTime;
    /// <summary>
    /// Live actants per band keyed by instance id; entries stay until Remove or ResetData, and
    /// their posid values mark spawn points as taken.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, AActant> nearHarrows;
    private readonly System.Collections.Generic.Dictionary<int, AActant> middleHarrows;
    private readonly System.Collections.Generic.Dictionary<int, AActant> farHarrows;
    private readonly System.Collections.Generic.Dictionary<int, AActant> boxs;

    public RangeServer() {
        nearHarrows = new System.Collections.Generic.Dictionary<int, AActant>();
        middleHarrows = new System.Collections.Generic.Dictionary<int, AActant>();
        farHarrows = new System.Collections.Generic.Dictionary<int, AActant>();
        boxs = new System.Collections.Generic.Dictionary<int, AActant>();
    }

    private System.Collections.Generic.List<int> NearUsedPoints {
        get {
            return GetPoints(nearHarrows);
        }
    }

    private System.Collections.Generic.List<int> MiddleUsedPoints {
        get {
            return GetPoints(middleHarrows);
        }
    }

    private System.Collections.Generic.List<int> FarUsedPoints {
        get {
            return GetPoints(farHarrows);
        }
    }

    /// <summary>
    /// Collects the spawn-point index of each registered actant, repeats included, for HarrowEmit
    /// to pass as the points to avoid.
    /// </summary>
    private System.Collections.Generic.List<int> GetPoints(System.Collections.Generic.Dictionary<int, AActant> actants) {
        System.Collections.Generic.List<int> points = new System.Collections.Generic.List<int>();
        foreach (AActant actant in actants.Values) {
            points.Add(actant.posid);
        }
        return points;
    }

    protected void Awake() {
        Instance = this;
        ResetData();
    }

    /// <summary>
    /// Disabling the component, including through RoleQuit, destroys every spawned actant and
    /// clears the singleton.
    /// </summary>
    protected void OnDisable() {
        ResetData();
        Instance = null;
        StopAllCoroutines();
    }

    protected void ResetData() {
        wave = null;
        Timeout = false;
        // Goes through the property, so the crazy timer returns to its full length.
        Crazy = false;
        instanceId = 0;
        RangeStyle = RangeStyle.None;

        ClearActant(nearHarrows);
        ClearActant(middleHarrows);
        ClearActant(farHarrows);
        ClearActant(boxs);
    }

    private void ClearActant(System.Collections.Generic.Dictionary<int, AActant> actants) {
        foreach (AActant actant in actants.Values) {
            // Unity's bool conversion is false for destroyed objects, so actants already destroyed
            // elsewhere are skipped before the dictionary is emptied.
            if (actant && actant.gameObject) {
                Destroy(actant.gameObject);
            }
        }
        actants.Clear();
    }

    /// <summary>
    /// Needs Awake to have run first; the score is reset before any target can spawn.
    /// </summary>
    public void Connect() {
        Timeout = false;
        FireRange.Reset();

        wave = RangeConfigs.Instance.FirstWave();
        StartCoroutine(Connection());
    }

    /// <summary>
    /// Each id is handed out once, so at most one dictionary holds it; returns null when none does.
    /// </summary>
    public AActant Get(int id) {
        AActant actant;
        if (nearHarrows.TryGetValue(id, out actant)) {
            return actant;
        }
        if (middleHarrows.TryGetValue(id, out actant)) {
            return actant;
        }
        if (farHarrows.TryGetValue(id, out actant)) {
            return actant;
        }
        if (boxs.TryGetValue(id, out actant)) {
            return actant;
        }
        return null;
    }

    /// <summary>
    /// Only unregisters the actant and leaves its game object in place; an unknown id changes
    /// nothing.
    /// </summary>
    public void Remove(int id) {
        AActant actant;
        if (nearHarrows.TryGetValue(id, out actant)) {
            nearHarrows.Remove(id);
        }
        if (middleHarrows.TryGetValue(id, out actant)) {
            middleHarrows.Remove(id);
        }
        if (farHarrows.TryGetValue(id, out actant)) {
            farHarrows.Remove(id);
        }
        if (boxs.TryGetValue(id, out actant)) {
            boxs.Remove(id);
        }
    }

    public void Explode(int id, float scope) {
        StartCoroutine(DetonateOther(id, scope, 0.05f));
    }

    /// <summary>
    /// Colliders are gathered at once and hit after the delay (0.05 s from Explode): those
    /// destroyed meanwhile are skipped and objects arriving during the wait are not hit. Each other
    /// living actant in range gets hp 0, and a nonzero hpBuff goes to RangeCommander.AppendHP. An
    /// id no longer registered does nothing.
    /// </summary>
    protected IEnumerator DetonateOther(int id, float scope, float delay) {
        AActant source = Get(id);
        if (source != null) {
            Collider[] colliders = Physics.OverlapSphere(source.trans.position, scope);
            yield return new WaitForSeconds(delay);
            for (int i = 0; i < colliders.Length; i++) {
                if (!colliders[i] || !colliders[i].gameObject) {
                    continue;
                }
                AActant actant = colliders[i].gameObject.GetComponent<AActant>();
                if (actant != null && actant != source && actant.alive) {
                    actant.hp = 0;
                    if (0 != actant.hpBuff) {
                        RangeCommander.AppendHP(actant.hpBuff);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stopping coroutines means the Connection loop never sends its NoTime end, and setting
    /// enabled to false runs OnDisable.
    /// </summary>
    public void RoleQuit(int roleid) {
        Timeout = true;
        ClientManager.RoleQuit(roleid);
        StopAllCoroutines();
        enabled = false;
    }

    /// <summary>
    /// Extends the round; time added before Connection starts the clock is overwritten when
    /// surplusTime is set to Duration.
    /// </summary>
    public void AddTime(int time) {
        surplusTime += time;
    }

    /// <summary>
    /// Stops the clock and every emission coroutine after reporting, so no NoTime end follows.
    /// </summary>
    public void RangeEnd(RangeStyle rangeStyle) {
        NotifyRangeEnd(rangeStyle);
        StopAllCoroutines();
    }

    public RangeStyle RangeStyle { get; private set; }

    /// <summary>
    /// Sends the current FireRange score to the game server, then stores the end style and tells
    /// the client.
    /// </summary>
    private void NotifyRangeEnd(RangeStyle rangeStyle) {
        GsServer.Instance.Send(new com.syvanex.user.CsRangeResult(FireRange.score));
        RangeStyle = rangeStyle;
        ClientManager.RangeEnd(rangeStyle);
    }

    /// <summary>
    /// If BattlePanel is missing after the 2.5-second prepare wait, the coroutine stops without
    /// starting the clock. The three-second wave pause yields inside the loop, so surplusTime does
    /// not fall during it.
    /// </summary>
    private IEnumerator Connection() {
        BornHero();

        yield return 0;
        ClientManager.RangePrepare(EndToQuit);

        yield return new WaitForSeconds(2.5f);

        if (BattlePanel.Instance == null) {
            yield break;
        }
        BattlePanel.Instance.GameStart();

        yield return new WaitForSeconds(0.5f);
        ClientManager.RangeStart(Duration);
        surplusTime = Duration;

        float countDown = 10f;

        WaveMission(wave.riseTime);
        while (!Timeout) {
            surplusTime -= Time.deltaTime;
            countDown -= Time.deltaTime;

            if (surplusTime <= 0) {
                Timeout = true;
                break;
            }

            if (crazy) {
                crazyTime -= Time.deltaTime;
                if (crazyTime < 0) {
                    crazy = false;
                    ClientManager.MyEnergy(0);
                }
            }

            if (countDown <= 0) {
                // Rounds the remaining seconds to the nearest whole: 45.6 + 0.5 gives 46.
                EventManager.Dispatch(BattleEvent.CountDown_Round, new client.CountDown((int)(surplusTime + 0.5f), client.CountDownMode.Run));

                // Living actants of the ending wave are sent away before the pause.
                Away();
                Callboard.Show(1106, Color.red, ++waveIndex);
                EventManager.Dispatch(BattleEvent.CountDown_Round, new client.CountDown(3, client.CountDownMode.PauseAndRun));
                yield return new WaitForSeconds(3);

                wave = RangeConfigs.Instance.GetNextWave(wave.id);
                countDown = 10f;
                WaveMission(wave.riseTime);
            }

            yield return 0;
        }

        // Only a timeout gets here, since RoleQuit and RangeEnd stop this coroutine.
        if (Timeout) {
            NotifyRangeEnd(RangeStyle.NoTime);
        }
    }

    private void BornHero() {
        ClientManager.BornRangeHero();
    }

    private void Away() {
        AwayActant(nearHarrows);
        AwayActant(middleHarrows);
        AwayActant(farHarrows);
        AwayActant(boxs);
    }

    private void AwayActant(System.Collections.Generic.Dictionary<int, AActant> actants) {
        foreach (AActant actant in actants.Values) {
            if (actant && actant.gameObject && actant.alive) {
                actant.Away();
            }
        }
    }

    /// <summary>
    /// A gap of 1000 or more turns that stream off for this wave; the stream checks use the Crazy
    /// value at wave start.
    /// </summary>
    private void WaveMission(float time) {
        if (wave.HarrowNearGap(Crazy) < 1000f) {
            StartCoroutine(HarrowEmission(HarrowMode.Near, time));
        }
        if (wave.HarrowMiddleGap(Crazy) < 1000f) {
            StartCoroutine(HarrowEmission(HarrowMode.Middle, time));
        }
        if (wave.HarrowFarGap(Crazy) < 1000f) {
            StartCoroutine(HarrowEmission(HarrowMode.Far, time));
        }
        if (wave.BoxGap(Crazy) < 1000f) {
            StartCoroutine(BoxEmission(BoxMode.Normal, time));
        }

        if (wave.harrowRandGap < 1000f) {
            StartCoroutine(HarrowEmission(HarrowMode.Rand, time));
        }
        if (wave.boxRandGap < 1000f) {
            StartCoroutine(BoxEmission(BoxMode.Rand, time));
        }
    }

    /// <summary>
    /// Emits right after the delay, then once per gap until the time is used up: time 10 with gap 2
    /// leaves 9.5, giving spawns at 0.5, 2.5, 4.5, 6.5 and 8.5 s.
    /// </summary>
    private IEnumerator HarrowEmission(HarrowMode mode, float time, float delay = 0.5f) {
        yield return new WaitForSeconds(delay);

        time -= delay;
        while (!Timeout && time > 0) {
            HarrowEmit(mode);
            float gap = HarrowGap(mode);
            yield return new WaitForSeconds(gap);
            time -= gap;
        }
    }

    /// <summary>
    /// Random mode picks one of the three bands with the int overload of Random.Range, which
    /// excludes 3, and uses the wave's random harrow id in place of the band's next id.
    /// </summary>
    private void HarrowEmit(HarrowMode mode) {
        int rankHarrow = 0;
        bool randMode = mode == HarrowMode.Rand;
        if (randMode) {
            mode = (HarrowMode)Random.Range(0, 3);
            rankHarrow = wave.RandHarrow();
        }

        if (mode == HarrowMode.Near) {
            HarrowEmit(randMode ? rankHarrow : wave.NextNearHarrow(Crazy), Level.Instance.NearPoints, NearUsedPoints, nearHarrows, NearRate);
        } else if (mode == HarrowMode.Middle) {
            HarrowEmit(randMode ? rankHarrow : wave.NextMiddleHarrow(Crazy), Level.Instance.MiddlePoints, MiddleUsedPoints, middleHarrows, MiddlearRate);
        } else if (mode == HarrowMode.Far) {
            HarrowEmit(randMode ? rankHarrow : wave.NextFarHarrow(Crazy), Level.Instance.FarPoints, FarUsedPoints, farHarrows, FarRate);
        }
    }

    /// <summary>
    /// An id of 0 or a band without spawn points spawns nothing. The clamp keeps the index from
    /// Util.RandomIndex inside the array. Storing it as posid makes later calls treat that point as
    /// taken, and the id is incremented before the harrow is registered under it.
    /// </summary>
    private void HarrowEmit(int harrowid, Transform[] transforms, System.Collections.Generic.List<int> excepts, System.Collections.Generic.Dictionary<int, AActant> harrows, float scoreRate) {
        if (harrowid == 0 || transforms.Length <= 0) {
            return;
        }
        int index = Util.RandomIndex(transforms.Length, excepts);
        index = Mathf.Clamp(index, 0, transforms.Length - 1);
        Transform transform = transforms[index];
        com.syvanex.data.Harrow data = RangeConfigs.Instance.GetHarrow(harrowid);
        Object source = TargetHolder.Instance.GetTarget(data.resource);
        GameObject harrowObject = (GameObject)Instantiate(source, transform.position, Quaternion.identity);

        AHarrow harrow = harrowObject.AddComponent<AHarrow>();
        harrow.data = data;
        harrow.scoreRate = scoreRate;
        harrow.posid = index;
        harrow.Init(++instanceId);
        harrow.Startup();

        harrows.Add(instanceId, harrow);
    }

    /// <summary>
    /// Random mode falls to the default and uses the wave's random gap; the band gaps depend on
    /// Crazy.
    /// </summary>
    private float HarrowGap(HarrowMode mode) {
        switch (mode) {
        case HarrowMode.Near:
            return wave.HarrowNearGap(Crazy);
        case HarrowMode.Middle:
            return wave.HarrowMiddleGap(Crazy);
        case HarrowMode.Far:
            return wave.HarrowFarGap(Crazy);
        default:
            return wave.harrowRandGap;
        }
    }

    private IEnumerator BoxEmission(BoxMode mode, float time, float delay = 0.5f) {
        yield return new WaitForSeconds(delay);

        time -= delay;
        while (!Timeout && time > 0) {
            // Random mode takes the wave's random box id, otherwise the next box for the current
            // crazy state.
            BoxEmit(mode == BoxMode.Rand ? wave.RandBox() : wave.NextBox(Crazy));
            float gap = BoxGap(mode);
            yield return new WaitForSeconds(gap);
            time -= gap;
        }
    }

    /// <summary>
    /// An id of 0 spawns nothing; otherwise the box gets a start point on the outer track, a point
    /// inside the inner ellipse and the first outer point's height through SetTrack.
    /// </summary>
    private void BoxEmit(int boxid) {
        if (boxid == 0) {
            return;
        }

        Vector3 outer = GetOuter(Level.Instance.BoxOuters);
        Vector3 inner = GetInner(Level.Instance.BoxInners);
        float bottom = GetBottom(Level.Instance.BoxOuters);

        com.syvanex.data.Box boxData = RangeConfigs.Instance.GetBox(boxid);
        Object source = TargetHolder.Instance.GetBox(boxData.resource);
        GameObject boxObject = (GameObject)Instantiate(source, outer, Util.RandomQuaternion());

        ABox box = boxObject.AddComponent<ABox>();
        box.data = boxData;
        box.SetTrack(outer, inner, bottom);
        box.Init(++instanceId);
        box.Startup();

        boxs.Add(instanceId, box);
    }

    private float BoxGap(BoxMode mode) {
        switch (mode) {
        case BoxMode.Normal:
            return wave.BoxGap(Crazy);
        case BoxMode.Rand:
            return wave.boxRandGap;
        default:
            return wave.boxRandGap;
        }
    }

    /// <summary>
    /// Picks a segment between consecutive outer points and a uniform point along it; the int
    /// overload excludes Length - 1, so index + 1 stays in range, and at least two points are
    /// needed.
    /// </summary>
    private Vector3 GetOuter(Transform[] transforms) {
        int index = Random.Range(0, transforms.Length - 1);
        Vector3 outer = Vector3.Lerp(transforms[index].position, transforms[index + 1].position, Random.Range(0f, 1f));
        outer.z += Random.Range(-BoxZoneRange, BoxZoneRange);
        return outer;
    }

    /// <summary>
    /// Picks a point inside an ellipse around the parent of the inner points, with half-width from
    /// the first point's local x and half-height from the second's local y. x is uniform and y is
    /// bounded by top * sqrt(1 - x²/left²): left 4, top 2, x 2 gives a bound of about 1.73.
    /// </summary>
    private Vector3 GetInner(Transform[] transforms) {
        Vector3 inner = transforms[0].parent.position;
        float left, top;
        left = Mathf.Abs(transforms[0].localPosition.x);
        top = Mathf.Abs(transforms[1].localPosition.y);

        float x = Random.Range(-left, left);
        inner.x += x;
        float y = Mathf.Sqrt((left * left - x * x) * (top * top) / (left * left));
        inner.y += Random.Range(-y, y);
        inner.z += Random.Range(-BoxZoneRange, BoxZoneRange);
        return inner;
    }

    private float GetBottom(Transform[] transforms) {
        return transforms[0].position.y;
    }

    private enum BoxMode {
        Normal = 0,
        Rand = 1,
    }

    /// <summary>
    /// Values 0 to 2 match the Random.Range(0, 3) band pick in HarrowEmit.
    /// </summary>
    private enum HarrowMode {
        Near = 0,
        Middle = 1,
        Far = 2,
        Rand = 3,
    }
}
