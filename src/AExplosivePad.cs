/*
 * A placeable weapon whose take-in leads straight into a timed planting action. TakeIn plays the
 * animation and sound, waits takeTime, then calls Prepare(true), which starts the Planting
 * coroutine. Planting plays a click every clickGap and marks the weapon prepared once SetupMaxTime
 * has elapsed. Prepare(false) bumps plantIndex, which ends the running Planting loop without
 * marking the weapon prepared.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class AExplosivePad : AWeapon
{
    public const float SetupMaxTime = 10f;

    protected int takeinAudioId;
    protected int clickAudioId = 102;

    protected float clickGap = 0.35f;
    protected AudioArg takeinAudio;
    protected AudioArg clickAudio;

    /// <summary>
    /// A generation counter. Each Planting run records its own value and stops as soon as the
    /// counter has moved on.
    /// </summary>
    protected int plantIndex;

    /// <summary>
    /// A maximum value in place of a real rate.
    /// </summary>
    public override float ShootFreq { get { return float.MaxValue; } }

    protected override void Synch(int id)
    {
        base.Synch(id);

        actType = ActType.Mine;
        takeinAudio = AudioTools.FromAudio(takeinAudioId);
        clickAudio = AudioTools.FromAudio(clickAudioId);
    }

    protected override IEnumerator TakeIn()
    {
        TakeIning = true;
        WeaponAnimator.TakeIn();
        PlayAudio(takeinAudio);
        yield return new WaitForSeconds(takeTime);
        Prepare(true);
        TakeIning = false;
    }

    public override void Prepare(bool enable, bool acc = false)
    {
        // The guard ignores repeated calls with the same state, so repeated disable calls do not
        // bump plantIndex again.
        if (PrepareEnabled != enable)
        {
            PrepareEnabled = enable;
            if (enable)
            {
                if (!operating)
                {
                    operating = true;
                    StartCoroutine(Planting());
                }
            }
            else
            {
                plantIndex++;
            }
        }
    }

    protected virtual IEnumerator Planting()
    {
        WeaponAnimator.PlayAction("Plant");
        // With a 0.35 s gap, the loop runs 29 times before wait drops below zero. That makes 29
        // clicks over about 10.15 s.
        float wait = SetupMaxTime;

        int i = ++plantIndex;
        while (i == plantIndex && wait > 0)
        {
            yield return new WaitForSeconds(clickGap);
            PlayAudio(clickAudio);
            wait -= clickGap;
        }

        // Only the run that was not superseded clears operating and sets prepared.
        if (i == plantIndex)
        {
            operating = false;
            prepared = true;
        }
    }
}
