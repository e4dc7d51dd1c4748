/*
 * Polls for an enemy every robot.seekFreq seconds while Status.HasCompete holds, hands the find
 * and its range to the robot, then exits.
 */
using System.Collections;
using UnityEngine;
using intelligence;

public class SeekState : BaseState
{
	public override void Enter()
	{
		base.Enter();
		robot.Pitch(.0F);
		StartCoroutine(Seeking());
	}

	public IEnumerator Seeking()
	{
		while (true)
		{
			RangeType range;
			Warrior obj = null;
			if (Status.HasCompete)
			{
				obj = robot.SeekObject(out range);
				if (obj != null)
				{
					robot.target = obj;
					robot.Range = range;
					// Robot.Leave then stops movement and enters Attack.
					robot.Leave(StateType.Seek);
					yield break;
				}
			}
			yield return new WaitForSeconds(robot.seekFreq);
		}
	}
}
