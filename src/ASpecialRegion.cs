/*
 * Audio regions switch a living warrior's footstep clip to the clip for param while the warrior is
 * inside, and restore the current map's step audio on leaving. audioRegions is static, keyed by
 * roleid and shared by all regions; Clear empties it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Collider))]
public class ASpecialRegion : ATransparentArea
{
	public Type type;
	public int param = 7;

    private static readonly Dictionary<int, int> audioRegions = new Dictionary<int, int>();

	public enum Type
	{
		Audio,
	}

    public static void Clear()
    {
        audioRegions.Clear();
    }

    /// <summary>
    /// Stores 1 only for a roleid not yet present; an existing entry is returned unchanged.
    /// </summary>
    private static int Enter(int roleid)
    {
        int count;

        if (!audioRegions.TryGetValue(roleid, out count))
            audioRegions[roleid] = count = 1;

        return count;
    }

    /// <summary>
    /// Returns the stored count less one, floored at zero, then stores 0. A roleid never entered
    /// returns 0, so the map's step audio is restored for it.
    /// </summary>
    private static int Exit(int roleid)
    {
        int count;
        // 玩家未在 npc音效范围 内，不执行退出范围脚本逻辑
        if (audioRegions.TryGetValue(roleid, out count))
        {
            count--;
            if (count < 0)
            {
                count = 0;
            }
            audioRegions[roleid] = 0;
        }

        return count;
    }

	public override void OnTriggerEnter(Collider c)
	{
		Warrior warrior = GetActivator(c, false);
		if (warrior != null && type == Type.Audio)
        {
            Enter(warrior.roleid);
            StepAudio(warrior, param);
        }
        base.OnTriggerEnter(c);
	}
	
	public override void OnTriggerExit(Collider c)
	{
		Warrior warrior = GetActivator(c, false);
        if (warrior != null && type == Type.Audio)
        {
            int count = Exit(warrior.roleid);

            if (count <= 0)
            {
                StepAudio(warrior, client.DataPool.CurrentMap.stepAudio);
            }
        }
        base.OnTriggerExit(c);
	}

    private void StepAudio(Warrior warrior, int audioid)
    {
        var audioArg = AudioTools.FromAudio(audioid);
        if (audioArg != null && audioArg.clip != null)
        {
            if (audioArg != warrior.stepAudio)
            {
                StartCoroutine(StepAudio(warrior, audioArg));
            }
        }
    }

    private IEnumerator StepAudio(Warrior warrior, AudioArg audioArg)
    {
        // Stops the step sound and waits a frame before swapping the clip, then resumes according
        // to whether the warrior is running.
        warrior.PlayStepAudio(false, 0f);
        yield return 0;
        warrior.stepAudio.clip = audioArg.clip;
        warrior.PlayStepAudio(warrior.running, 0f);
    }
}
