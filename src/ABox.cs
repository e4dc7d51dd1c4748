/*
 * Represents a box whose score, buffs, timings, effects and hit points all come from its Box data.
 * SetTrack stores the two end points and a floor height. Enter then moves the box linearly to
 * `to`, and Leave moves it back to `from`. Perform can add a random drift that changes direction
 * every dirChangeGap seconds and bounces at bottom. Impact adds a blind effect and an explosion
 * when their values are positive.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class ABox : AActant
{
    public Box data;
    public float bottom;
    private Vector3 from;
    private Vector3 to;

    public override int score { get { return data.score; } }
    public override int state { get { return data.state; } }
    public override int hpBuff { get { return data.hpBuff; } }
    public override int ammoBuff { get { return data.ammoBuff; } }
    public override int timeBuff { get { return data.timeBuff; } }

    protected override int explodeScope { get { return data.explodeScope; } }
    protected override int flareTime { get { return data.flareTime; } }
    protected override int audioid { get { return data.audio; } }
    protected override int effectid { get { return data.effect; } }
    protected override System.Collections.Generic.IList<int> gunids { get { return data.gunGain; } }

    protected override float lifeTime { get { return data.lifeTime; } }
    protected override float inTime { get { return data.inSpeed; } }
    protected override float outTime { get { return data.outSpeed; } }

    public override void Init(int rid)
    {
        base.Init(rid);
        // Sets hp after base.Init, so the value from data is the one that holds.
        hp = data.hp;
    }

    public void SetTrack(Vector3 f, Vector3 t, float b)
    {
        from = f;
        to = t;
        bottom = b;
    }

    #region 移动协程

    protected override void Enter(float time)
    {
        base.Enter(time);
        StartCoroutine(Moving(time, to));
    }

    protected override void Leave(float time)
    {
        base.Leave(time);
        StartCoroutine(Moving(time, from));
    }

    private IEnumerator Moving(float time, Vector3 end)
    {
        // Starts from the current position rather than `from`, so a move begins wherever the box
        // is.
        var startPos = trans.localPosition;
        var value = 0f;
        while (value < time)
        {
            var temp = value / time;
            trans.localPosition = Vector3.Lerp(startPos, end, temp);
            yield return new WaitForFixedUpdate();
            value += Time.deltaTime;
        }
        // The loop ends before the lerp reaches 1, so the box is snapped to the exact end point.
        trans.localPosition = end;
    }

    #endregion

    #region 掉落协程

    protected override void Perform(float time)
    {
        base.Perform(time);
        // Without a positive dirChangeGap there is no drift at all.
        if (data.dirChangeGap > 0)
            StartCoroutine(Performing(time, data.dirChangeGap));
	}

    private IEnumerator Performing(float time, float period)
    {
        var direct = Util.RandomOnRing();
        var temp = 0f;
        var sec = 0f;
        while (temp <= time)
        {
            yield return new WaitForFixedUpdate();
            trans.Translate(direct * Time.deltaTime);
            temp += Time.deltaTime;
            sec += Time.deltaTime;
            if (sec >= period)
            {
                sec = 0;
                direct = Util.RandomOnRing();
            }
            // Reverses the vertical component whenever the box is below bottom, which sends it
            // back upward.
            if (trans.position.y < bottom) direct.y *= -1;
        }
    }

    #endregion

    protected override void Impact()
    {
        base.Impact();
        // A zero flareTime or explodeScope disables that effect.
        if (flareTime > 0)
            Level.Instance.AddBlindEffect(flareTime, 1);
        if (explodeScope > 0)
            RangeServer.Instance.Explode(roleid, explodeScope);
    }
}
