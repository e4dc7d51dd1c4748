/*
 * A target actant whose overridden properties read straight from a Harrow data record, with score
 * scaled by scoreRate. Init copies hp from that data after the base init. Enter and Leave swing
 * the transform between 90 degrees about local x and zero over the given time. Perform adds a
 * sideways sine sway when swayScope and swaySpeed are both positive. These animations run as
 * coroutines that step once per frame.
 */
using System.Collections;
using com.syvanex.gclient;
using UnityEngine;

public class AHarrow : AActant
{
    public com.syvanex.data.Harrow data;
    public float scoreRate;

    public AHarrow()
    {
        // A default of 1 leaves the data score unchanged until a caller sets another rate.
        scoreRate = 1f;
    }

    public override int score {
        // The cast truncates: a data score of 15 at rate 1.5 gives 22.5, reported as 22.
        get { return (int)(data.score * scoreRate); }
    }

    public override int state {
        get { return data.state; }
    }

    public override int hpBuff {
        get { return data.hpBuff; }
    }

    public override int ammoBuff {
        get { return data.ammoBuff; }
    }

    public override int timeBuff {
        get { return data.timeBuff; }
    }

    protected override int audioid {
        get { return data.audio; }
    }

    protected override int effectid {
        get { return data.effect; }
    }

    protected override System.Collections.Generic.IList<int> gunids {
        get { return data.gunGain; }
    }

    protected override float lifeTime {
        get { return data.lifeTime; }
    }

    protected override float inTime {
        get { return data.inSpeed; }
    }

    protected override float outTime {
        get { return data.outSpeed; }
    }
    
    /// <summary>
    /// Enter goes from InitialAngle to UltimateAngle and Leave goes back. The same pair of vectors
    /// serves both directions.
    /// </summary>
    private static readonly Vector3 InitialAngle = 90f * Vector3.right;
    private static readonly Vector3 UltimateAngle = Vector3.zero;

    public override void Init(int rid)
    {
        base.Init( rid);
        hp = data.hp;
    }

    protected override void Enter(float time)
    {
        base.Enter(time);
        StartCoroutine(Rotating(time, InitialAngle, UltimateAngle));
    }

    protected override void Leave(float time)
    {
        base.Leave(time);
        StartCoroutine(Rotating(time, UltimateAngle, InitialAngle));
    }

    /// <summary>
    /// The start angle is set before the first yield, so there is no frame at the old angle. The
    /// final assignment snaps exactly to end, because span/time rarely lands on 1. With time 0 or
    /// less the loop is skipped and the angle jumps straight to end.
    /// </summary>
    private IEnumerator Rotating(float time, Vector3 start, Vector3 end)
    {
        trans.localEulerAngles = start;
        float span = 0f;
        while (span < time)
        {
            yield return 0;
            span += Time.deltaTime;
            trans.localEulerAngles = Vector3.Lerp(start, end, span / time);
        }
        trans.localEulerAngles = end;
    }

    protected override void Perform(float time)
    {
        base.Perform(time);
        if (data.swayScope > 0 && data.swaySpeed > 0)
        {
            StartCoroutine(Performing(time, data.swaySpeed, data.swayScope));
        }
    }

    private IEnumerator Performing(float time, float period, float scope)
    {
        Vector3 initialPos = trans.localPosition;
        int direction = Util.Alternative(-1, 1);
        float span = 0f;
        while(span < time)
        {
            yield return 0;
            span += Time.deltaTime;
            // Only the x axis moves, offset from the position captured at start. The offset is
            // multiplied by the direction value from Util.Alternative.
            trans.localPosition = initialPos + direction * new Vector3(CalcSway(span, period, scope), 0, 0);
        }
    }

    private float CalcSway(float time, float period, float scope)
    {
        // Sine of one full cycle per period. With period 2 and scope 0.5, time 0.5 gives 0.5 *
        // sin(pi/2) = 0.5, and time 1 gives back 0.
        return scope * Mathf.Sin(2 * Mathf.PI * time / period);
    }
}
