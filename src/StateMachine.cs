/*
 * Attaches at most one component per state type to the game object on first use, and tracks the
 * running ones in a list, so several states can run at once (Robot runs Patrol and Seek together).
 * Enter creates or reuses the component, records it in diagrams and starts it only if it is not
 * already running. Leave looks it up and stops it only if it is running. ResetState stops every
 * running state, then starts Idle and Seek.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateMachine : MonoBehaviour
{
	protected BaseState idle;
	protected BaseState attack;
	protected BaseState patrol;
	protected BaseState pursue;
	protected BaseState seek;
	protected BaseState orient;
	protected BaseState escape;
	protected BaseState locate;
	protected BaseState faint;
	/// <summary>
	/// Holds each type that has been entered at least once; entries are never removed, so GetState
	/// finds a state even while it is not running.
	/// </summary>
	protected Dictionary<intelligence.StateType, BaseState> diagrams = new Dictionary<intelligence.StateType, BaseState>();
	/// <summary>
	/// Running states in the order they were entered; each appears at most once.
	/// </summary>
	protected List<BaseState> states = new List<BaseState>();

	/// <summary>
	/// 新增状态
	/// </summary>
	protected BaseState AddState(intelligence.StateType type)
	{
		BaseState bs = null;
		// Each case reuses its cached field, so repeated entries never add a second component; a
		// type with no case returns null, which Enter ignores.
		switch (type)
		{
		case intelligence.StateType.Idle:
			{
				bs = idle ?? (idle = gameObject.AddComponent<IdleState>());
			}
			break;
		case intelligence.StateType.Attack:
			{
				bs = attack ?? (attack = gameObject.AddComponent<AttackState>());
			}
			break;
		case intelligence.StateType.Patrol:
			{
				bs = patrol ?? (patrol = gameObject.AddComponent<PatrolState>());
			}
			break;
		case intelligence.StateType.Pursue:
			{
				bs = pursue ?? (pursue = gameObject.AddComponent<PursueState>());
			}
			break;
		case intelligence.StateType.Seek:
			{
				bs = seek ?? (seek = gameObject.AddComponent<SeekState>());
			}
			break;
		case intelligence.StateType.Orient:
			{
				bs = orient ?? (orient = gameObject.AddComponent<OrientState>());
			}
			break;
		case intelligence.StateType.Escape:
			{
				bs = escape ?? (escape = gameObject.AddComponent<EscapeState>());
			}
			break;
		case intelligence.StateType.Locate:
			{
				bs = locate ?? (locate = gameObject.AddComponent<LocateState>());
			}
			break;
		case intelligence.StateType.Faint:
			{
				bs = faint ?? (faint = gameObject.AddComponent<FaintState>());
			}
			break;
		}
		return bs;
	}

	protected BaseState GetState(intelligence.StateType type)
	{
		BaseState state;
		// Null for a type never entered; LeaveState then does nothing and InState returns false.
		return diagrams.TryGetValue(type, out state) ? state : null;
	}

	/// <summary>
	/// 进入状态
	/// </summary>
	public virtual void Enter(intelligence.StateType type)
	{
		BaseState state = AddState(type);
		if (state == null)
		{
			return;
		}
		if (!diagrams.ContainsKey(type))
		{
			diagrams.Add(type, state);
		}
		EnterState(state);
	}

	/// <summary>
	/// 离开状态
	/// </summary>
	public virtual void Leave(intelligence.StateType type)
	{
		BaseState state = GetState(type);
		LeaveState(state);
	}

	/// <summary>
	/// 重置状态
	/// </summary>
	protected virtual void ResetState()
	{
		ClearState();
		Enter(intelligence.StateType.Idle);
		Enter(intelligence.StateType.Seek);
	}

	/// <summary>
	/// 清除状态
	/// </summary>
	protected virtual void ClearState()
	{
		// Loops over a copy because LeaveState removes from states during the loop.
		BaseState[] clone = states.ToArray();
		foreach (BaseState state in clone)
		{
			LeaveState(state);
		}
	}

	/// <summary>
	/// 判断状态并执行状态
	/// </summary>
	protected void EnterState(BaseState state)
	{
		// Keeps a running state from being started twice, so its Enter runs once until it is left.
		if (!states.Contains(state))
		{
			states.Add(state);
			state.Enter();
		}
	}

	/// <summary>
	/// 离开状态
	/// </summary>
	protected void LeaveState(BaseState state)
	{
		if (states.Contains(state))
		{
			states.Remove(state);
			state.Leave();
		}
	}

	/// <summary>
	/// 判断状态是否进行中
	/// </summary>
	protected bool InState(intelligence.StateType type)
	{
		BaseState state = GetState(type);
		return state != null && states.Contains(state);
	}
}
