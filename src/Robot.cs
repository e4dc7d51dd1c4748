using System;
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using intelligence;
using System.Collections.Generic;
using client.data;
using client;

/// <summary>
/// Bot controller layered on StateMachine; several states can be active at once, and Leave decides
/// which state follows the one that ended.
/// </summary>
public class Robot : StateMachine
{
	public Warrior soldier { get; private set; }
	[HideInInspector] public NavMeshAgent navMeshAgent;
	[HideInInspector] public NavMeshObstacle navMeshObstacle;
	[HideInInspector] public AnimationAct animationAct;
	
	/// <summary>
	/// 难度等级基本数据
	/// </summary>
	public int level;
	public float visionRange;
	public float hearRange;
	public float viewAngle;
	public float reachableRange;
	public float dodgeFreq;
	public float dodgeTime;
	public float dodgeWave;
	public int reloadCover;
	public int reloadActive;
	public float idleTime;
	public float idleWave;
	/// <summary>
	/// 索敌频率
	/// </summary>
	public float seekFreq;
	/// <summary>
	/// 开火躲闪几率
	/// </summary>
	public int fireDodging;
	/// <summary>
	/// 持续追击几率
	/// </summary>
	public int pursueTime;

	//////////////////////////////////////////////////////////
	/// <summary>
	/// 玩家数据
	/// </summary>
	public PlayerData data { get; private set; }
	/// <summary>
	/// 反应时间
	/// </summary>
	public int reaction;
	/// <summary>
	/// 射击精准度（越大越精准）
	/// </summary>
	public int accuracy;
	/// <summary>
	/// 偏航量
	/// </summary>
	public float veer;
	/// <summary>
	/// 迟疑时间
	/// </summary>
	public float hesitate;
	/// <summary>
	/// 校准时间
	/// </summary>
	public float adjust;
	/// <summary>
	/// 停顿时间
	/// </summary>
	public float halt;
	/// <summary>
	/// 校准时间
	/// </summary>
	public float fireAdjust { get { return RobotConsts.Adjusttime(adjust, ViewTarget.magnitude); } }
	/// <summary>
	/// 射击频率间隔
	/// </summary>
	public float firegap { get { return RobotConsts.FireGap(shootFreq, ViewTarget.magnitude, accuracy); } }
	/// <summary>
	/// 连发数量
	/// </summary>
	public int firecount { get { return RobotConsts.FireCount(ViewTarget.magnitude, accuracy); } }
	// 射击频率
	private float shootFreq { get { return Weapon != null ? Weapon.ShootFreq : .1f; } }
	/// <summary>
	/// 眩晕时间
	/// </summary>
	public float faintTime { get; private set; }
	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 移动目标
	/// </summary>
	private Vector3 AimPosition;
	/// <summary>
	/// 目标
	/// </summary>
	public Warrior target { get; set; }
	/// <summary>
	/// 目标距离
	/// </summary>
	public RangeType Range { get; set; }
	/// <summary>
	/// 距离判定容器
	/// </summary>
	private WarriorDistancedComparer comparer;

	// 初始化
	protected void Awake()
	{
		soldier = GetComponent<Warrior>();
		navMeshAgent = GetComponent<NavMeshAgent>();
		navMeshObstacle = GetComponent<NavMeshObstacle>();
		animationAct = GetComponent<AnimationAct>();
		// The obstacle starts disabled because the agent drives movement; Unity warns when both
		// are enabled on one object.
		navMeshObstacle.enabled = false;
		data = DataPool.GetPlayerData(soldier.roleid);
	}

	protected void OnDestroy()
	{
		StopAllCoroutines();
	}

	/// <summary>
	/// 同步等级配置
	/// </summary>
	public void Synch(int lvl)
	{
		level = lvl;
		AI aiparams = RobotConfigs.Instance.GetAIParams(level);
		visionRange = aiparams.visionRange;
		hearRange = aiparams.hearRange;
		// viewAngle is stored as a half-angle, because RangeObject compares it with the angle from
		// forward to the target. A configured 120 becomes 60.
		viewAngle = aiparams.viewAngle * .5f;
		// Starts at the vision range; EquipWeapon can only lower it to the weapon's reach, never
		// raise it.
		reachableRange = aiparams.visionRange;
		dodgeFreq = aiparams.dodgeFreq;
		dodgeTime = aiparams.dodgeTime;
		dodgeWave = aiparams.dodgeWave;
		reloadCover = aiparams.reloadCover;
		reloadActive = aiparams.reloadActive;
		idleTime = aiparams.idleTime;
		idleWave = aiparams.idleWave;
		seekFreq = aiparams.seekFreq;
		fireDodging = aiparams.fireDodging;
		pursueTime = aiparams.pursueTime;
		// Without player data, the rank-derived aiming values keep whatever they held before.
		if (data != null)
		{
			// 反应时间
			reaction = RobotConsts.Reaction(data.rank);
			// 射击精准度
			accuracy = RobotConsts.Accuracy(data.rank);
			// 偏航量
			veer = RobotConsts.Veer(reaction);
			// 迟疑
			hesitate = RobotConsts.Hesitate(reaction);
			// 校准时间
			adjust = RobotConsts.Adjusttime(accuracy);
			// 停顿
			halt = RobotConsts.Halt(reaction);
		}
	}

	/// <summary>
	/// 携带武器
	/// </summary>
	public void EquipWeapon(int weaponid)
	{
		float weaponrange = Judger.GetReachRange(weaponid);
		// Only shrinks, so equipping a longer-range weapon after a shorter one keeps the shorter
		// reach until Synch runs again.
		if (reachableRange > weaponrange)
		{
			reachableRange = weaponrange;
		}
		Startup();
	}

	/// <summary>
	/// 启动
	/// </summary>
	public void Startup()
	{
		// With no weapon the bot stays inert: no ranging coroutine and no states are started.
		if (Weapon != null)
		{
			// 重置目标距离关系
			Range = RangeType.None;
			navMeshAgent.enabled = true;
			navMeshAgent.Resume();
			// 确保位置在NavMesh上
			NavMeshHit hit;
			// Snaps to the mesh within 0.5 units; the agent cannot path from a point off the mesh,
			// and farther positions are left unchanged.
			if (NavMesh.SamplePosition(soldier.trans.position, out hit, 0.5f, NavMesh.AllAreas))
			{
				soldier.trans.position = hit.position;
			}
			// 触发距离判定
			StartCoroutine(Ranging());
			// 重置状态
			ResetState();
		}
	}

	/// <summary>
	/// 逃跑
	/// </summary>
	public void Escape()
	{
		// Every active state is left before escaping, so escape runs alone.
		ClearState();
		Enter(StateType.Escape);
	}

	/// <summary>
	/// 攻击
	/// </summary>
	public void Attack()
	{
		if (TargeAlive && Weapon != null && Weapon.enabled)
		{
			Weapon.Attack(this);
		}
	}

	/// <summary>
	/// 填充弹匣操作
	/// </summary>
	public void Reload()
	{
		Weapon.FillBulletBegin();
	}

	/// <summary>
	/// 收枪
	/// </summary>
	public void TakeIn()
	{
		// Falls back to weapon 50, or 12 when the stored weapon slot is 11.
		int weaponid = 50;
		if (DataPool.GetPlayerData(soldier.roleid).weaponpos == 11)
		{
			weaponid = 12;
		}
		soldier.ChangeWeapon(weaponid);
	}

	/// <summary>
	/// 设置瞄准角度
	/// </summary>
	public void Pitch(float pitch)
	{
		if (soldier.alive && animationAct != null)
		{
			animationAct.pitch = pitch;
		}
	}

	protected override void ClearState()
	{
		if (navMeshAgent.enabled)
		{
			navMeshAgent.Stop(true);
		}
		base.ClearState();
	}

	/// <summary>
	/// 离开状态
	/// </summary>
	public override void Leave(StateType type)
	{
		base.Leave(type);
		switch (type)
		{
		case StateType.Idle:
			{
				// Idle repeats itself until a match is on, then hands over to patrol.
				Enter(Status.HasCompete ? StateType.Patrol : StateType.Idle);
			}
			break;
		case StateType.Escape:
			{
				ResetState();
			}
			break;
		case StateType.Attack:
			{
				if (TargeAlive)
				{
					Enter(StateType.Pursue);
				}
				else
				{
					EnterPatrol();
				}
			}
			break;
		case StateType.Patrol:
			{
				Enter(StateType.Idle);
			}
			break;
		case StateType.Pursue:
			{
				if (Ranger.InReachable(Range))
				{
					EnterAttack();
				}
				else
				{
					EnterPatrol();
				}
			}
			break;
		case StateType.Seek:
			{
				// Seek only leaves once a target has been found, so the bot halts before
				// attacking.
				Stop();
				EnterAttack();
			}
			break;
		case StateType.Orient:
			{
				//do nonthing
			}
			break;
		case StateType.Locate:
			{
				if (Ranger.InReachable(Range))
				{
					EnterAttack();
				}
				else
				{
					EnterPatrol();
				}
			}
			break;
		case StateType.Faint:
			{
				ResetState();
			}
			break;
		}
	}

	/// <summary>
	/// 攻击目标
	/// </summary>
	private void EnterAttack()
	{
		Enter(StateType.Attack);
		// Attack is entered first, and idle and patrol are then dropped so movement states do not
		// run alongside it. Seek and others stay active.
		if (idle)
		{
			LeaveState(idle);
		}
		if (patrol)
		{
			LeaveState(patrol);
		}
	}

	/// <summary>
	/// 巡视
	/// </summary>
	private void EnterPatrol()
	{
		// All states are left and the target cleared. Outside a match the bot ends with no active
		// state.
		ClearState();
		target = null;
		if (Status.HasCompete)
		{
			Enter(StateType.Patrol);
			Enter(StateType.Seek);
		}
	}

	private bool TargeAlive
	{
		get { return target && target.alive; }
	}

	/// <summary>
	/// 视点（枪械发射点）
	/// </summary>
	public Vector3 ViewPosition
	{
		get { return soldier.ViewPosition; }
	}

	/// <summary>
	/// 目标位置
	/// </summary>
	public Vector3 ViewTarget
	{
		get { return AimPosition - soldier.ViewPosition; }
	}

	public Vector3 ViewDirection
	{
		get
		{
			Vector3 _dir = soldier.trans.forward;
			Vector3 _view = ViewTarget;
			// Horizontal length of the aim vector. Below 0.01 the target is nearly straight above
			// or below, and the pitch is left at zero to avoid dividing by a tiny number.
			float xz = Mathf.Sqrt(_view.x * _view.x + _view.z * _view.z);
			if (xz > .01f)
			{
				// Keeps the forward heading and gives it the target's slope. For a view of (3,4,0)
				// and a flat unit forward, y = 4 * 1 / 3 ≈ 1.33.
				_dir.y = _view.y * Mathf.Sqrt(_dir.x * _dir.x + _dir.z * _dir.z) / xz;
			}
			return _dir;
		}
	}

	/// <summary>
	/// 射击方向
	/// </summary>
	public Vector3 GetShootDirection(float waggle)
	{
		// 射击偏移量（垂直）
		float dist= RobotConsts.Distribute(waggle, accuracy);
		// The spread is drawn in degrees, a third of the distribution. x becomes yaw and y becomes
		// pitch around the view direction.
		Vector2 insidePoint = Util.RandomInRing(0, dist * .33F);
		return Quaternion.Euler(insidePoint.y, insidePoint.x, 0) * ViewDirection;
	}

	/// <summary>
	/// 射击分布位移
	/// </summary>
	public Vector3 ShootDistribution(Vector3 shootDir, float grape)
	{
		// Grouping uses a quarter of grape as both ellipse radii, so the spread is circular.
		float distribute = grape * .25F;
		Vector2 insidePoint = Util.InsideEllipse(distribute, distribute);
		return Quaternion.Euler(insidePoint.y, insidePoint.x, 0) * shootDir;
	}

	/// <summary>
	/// 武器
	/// </summary>
	protected AWeapon Weapon
	{
		get { return soldier.weapon; }
	}
	/// <summary>
	/// 弹药是否为零
	/// </summary>
	public bool IsAmmoEmpty
	{
		get { return data != null && data.IsAmmoEmpty; }
	}
	/// <summary>
	/// 弹匣是否为零
	/// </summary>
	public bool IsClipEmpty
	{
		get { return data != null && data.ammoInClip <= 0; }
	}
	/// <summary>
	/// 是否空闲
	/// </summary>
	public bool IsIdle
	{
		get { return Weapon != null && Weapon.IsIdle(); }
	}

	/// <summary>
	/// 设置目标
	/// </summary>
	public void SetTarget(Warrior ntarget, bool injure)
	{
		// 如果玩家已经退出场景
		if (!Status.HasCompete)
		{
			return;
		}
		if (target == ntarget)
		{
			return;
		}
		if (InState(StateType.Faint))
		{
			return;
		}
		// 不是受伤并且目标在可攻击范围则不更新目标
		if (!injure && TargeAlive && Ranger.InReachable(Range))
		{
			return;
		}
		// 判断目标是否在可听范围内
		if (!injure && Vector3.Distance(ntarget.trans.position, soldier.trans.position) > hearRange)
		{
			return;
		}
		target = ntarget;
		// Impact is set at once so Locate has a range before Ranging next runs, and the aim point
		// so Locate turns to this target, not to the point aimed at before.
		Range = RangeType.Impact;
		AimPosition = ntarget.ViewPosition;
		ClearState();
		Enter(StateType.Locate);
	}

	/// <summary>
	/// 眩晕（铁丝网等被攻击引起）
	/// </summary>
	public void Faint(float time)
	{
		target = null;
		Range = RangeType.None;
		faintTime = time;
		ClearState();
		Enter(StateType.Faint);
	}

	/// <summary>
	/// AI移动
	/// </summary>
	public void Move(Vector3 position, float stopDistance = 0f, bool run = true, bool updateRotation = true)
	{
		if (navMeshAgent.enabled)
		{
			// 停止距离
			navMeshAgent.stoppingDistance = stopDistance;
			navMeshAgent.updatePosition = true;
			navMeshAgent.updateRotation = updateRotation;
			navMeshAgent.speed = GetSpeed(run);
			// 终止跳跃
			animationAct.JumpFinish();
			// 状态动画
			if (run && !soldier.crouching)
			{
				animationAct.EnterRun();
			}
			else
			{
				animationAct.EnterWalk();
			}
			// 设置导航点
			navMeshAgent.SetDestination(position);
		}
	}

	/// <summary>
	/// 停止移动
	/// </summary>
	public void Stop()
	{
		if (navMeshAgent.enabled)
		{
			navMeshAgent.Stop(true);
		}
		animationAct.EnterIdle();
	}

	/// <summary>
	/// 返回当前速度
	/// </summary>
	public float GetSpeed(bool run)
	{
		return soldier.crouching ? soldier.VelocityCrouchWalk : (run ? soldier.VelocityRun : soldier.VelocityWalk);
	}

	/// <summary>
	/// 判定目标范围
	/// </summary>
	private RangeType RangeObject(Warrior obj)
	{
		// Dead, missing or same-side warriors are never ranked.
		if (obj == null || !obj.alive || Util.IsSimilar(soldier.side, obj.side))
		{
			return RangeType.None;
		}
		// 视线位置
		Vector3 view = soldier.ViewPosition;
		Vector3 dist = obj.ViewPosition - view;
		float distance = dist.magnitude;
		// 不在可视和可听范围则返回None
		if (distance > visionRange && distance > hearRange)
		{
			return RangeType.None;
		}
		// 指向方向
		RangeType type = RangeType.Impact;
		Vector3 direction = soldier.trans.forward;
		float angle = Vector3.Angle(direction, dist);
		// 在视野范围内
		if (angle <= viewAngle)
		{
			if (TouchObj(view, dist, distance))
			{
				type = RangeType.Vision;
				// 在枪械射程范围
				if (distance <= reachableRange)
				{
					type = RangeType.Reachable;
					// 绞角值
					float yaw = Util.CalcYaw(direction, dist);
					// Yaw within 0.1 counts as on the firing line. Up to the distance-based sight
					// bias it counts as Aiming.
					if (yaw <= .1f)
					{
						type = RangeType.Ballistic;
					}
					else if (yaw <= RobotConsts.Sightbias(distance))
					{
						type = RangeType.Aiming;
					}
				}
			}
			else
			{
				type = RangeType.Cover;
			}
		}
		return type;
	}

	/// <summary>
	/// 索敌
	/// </summary>
	public Warrior SeekObject(out RangeType range)
	{
		Transform border = soldier.trans;
		// The comparer is rebuilt on each call, so sorts measure from the current spot.
		comparer = new WarriorDistancedComparer(border.position);
		Warrior obj = null;
		range = RangeType.None;
		var list = ClientManager.RangePlayers(border.position, visionRange * visionRange, soldier.side);
		list.Sort(comparer);
		// Only the two nearest candidates are range-tested, which bounds the raycast cost.
		int count = (list.Count <= 2) ? list.Count : 2;
		for (int i = 0; i < count; i++)
		{
			Warrior mtmp = list[i];
			RangeType type = RangeObject(mtmp);
			// The first reachable warrior wins at once. Otherwise the last perceived one is kept,
			// while the range stays that of the first perceived.
			if (Ranger.InReachable(type))
			{
				obj = mtmp;
				range = type;
				break;
			}
			if (Ranger.InPerception(type))
			{
				obj = mtmp;
				if (range == RangeType.None)
				{
					range = type;
				}
			}
		}
		return obj;
	}

	/// <summary>
	/// 视线是否未被掩体阻挡
	/// </summary>
	bool TouchObj(Vector3 origin, Vector3 dir, float distance)
	{
		// The mask value is taken as it stands and decides which layers block sight.
		return !Physics.Raycast(origin, dir, distance, -6357253);
	}

	/// <summary>
	/// 重置状态
	/// </summary>
	protected override void ResetState()
	{
		target = null;
		base.ResetState();
	}

	/// <summary>
	/// 方向判定
	/// </summary>
	protected IEnumerator Ranging()
	{
		float ftimer = 0;
		Warrior aimedTarget = null;
		while (enabled && soldier.alive)
		{
			Range = RangeObject(target);
			// The aim point is refreshed every 3 seconds or when the target changes, with a 25%
			// chance of aiming at the body rather than the head.
			if (target != null && (ftimer > 3F || target != aimedTarget))
			{
				ftimer = 0;
				aimedTarget = target;
				AimPosition = UnityEngine.Random.Range(0,1F) < .25F ? target.BodyPosition : target.ViewPosition;
			}
			yield return new WaitForFixedUpdate();
			// Counts Time.deltaTime after each fixed-update wait, so it advances in physics steps.
			ftimer += Time.deltaTime;
		}
		// Runs once the component is disabled or the soldier dies, and drops every state.
		target = null;
		Range = RangeType.None;
		ClearState();
	}
}
