/*
 * Bomb countdown audio, enabled only in game mode 2 and starting at the rule's blast time; due and
 * tick checks also require a planted bomb.
 */
using UnityEngine;
using com.syvanex.data;

public class AAudioTimer : TimeAudio
{
	protected override void Awake()
    {
        base.Awake();
		enabled = client.DataPool.GameMode == 2;
		if (enabled) {
			startTime = client.DataPool.CurrentGameRule.boomBlastTime;
		}
	}
	
	protected override bool IsDueTime
	{
		get
		{
			return base.IsDueTime && Status.BombPlanted;
		}		
	}
	
	protected override bool InTickTime
	{
		get
		{
			return base.InTickTime && Status.BombPlanted;
		}		
	}
}
