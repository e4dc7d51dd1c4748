/*
 * Ties an AI-controlled warrior to its navigation, animation, weapon and target, and runs the
 * first AIState component found on the object. Enabling enters that state and disabling exits it,
 * with the started flag keeping each transition to one call. On death the state is finished
 * without events or destruction, position syncing is turned off and Relive is scheduled on the
 * warrior after five seconds.
 */
using UnityEngine;

public class AIAgent : BaseBehaviour {
	public const float turningLerpCount = 30f;
	public float bestShootDistance;			//最佳射击距离
	public float sightRange = 30f;			//视野范围
	public float turnSearchInterval = 3f;	//搜索转身时间间隔
	public float viewAngleRange = 120f;		//视野范围
	internal Warrior warrior;					//代理的角色数据结构
	internal Weapon weapon;
	internal AIState currentAIState = null;	//当前状态
	internal NavMeshAgent navMeshAgent = null;
	internal AnimationAct animationAct;
	[HideInInspector] public Warrior aimedTarget = null;
	[HideInInspector] public event System.Action<int> ShootedEvent;
	private bool started = false;
	private PosSyncherServer synchServer;
	
	//获取组件
	public void Awake() {
		warrior = GetComponent<Warrior>();
		animationAct = GetComponent<AnimationAct>();
		navMeshAgent = GetComponent<NavMeshAgent>();
		currentAIState = GetComponent<AIState>();
		synchServer = GetComponent<PosSyncherServer>();
		navMeshAgent.speed = 3.5f;
		started = false;
	}
	
	/// <summary>
	/// Unity calls OnEnable before Start, so the state is entered from OnEnable and Unity's own
	/// Start call then returns at this guard; Awake clears the flag first.
	/// </summary>
	public void Start() {
		if(started) {
			return;
		}
		started = true;
		currentAIState.enabled = true;
		navMeshAgent.enabled = true;
		navMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
		GetComponent<AnimationAct>().SetPlayer(warrior);
		currentAIState.Enter();
	}
	
	public void OnEnable() {
		Start();
	}
	
	/// <summary>
	/// Only undoes a Start that actually ran, so a second disable does not exit the state twice.
	/// </summary>
	public void OnDisable() {
		if(started) {
			started = false;
			currentAIState.Exit();
			currentAIState.enabled = false;
			navMeshAgent.enabled = false;
		}
	}
	
	public override void OnKilled (int attacker, int killtype)
	{
		// Keeps the state component on the object and raises no FinishEvent, so nothing reacts to
		// this finish.
		currentAIState.Finish(false, false, false);
		synchServer.enabled = false;
		warrior.Invoke("Relive", 5.0f);
	}
	
	public override void OnHurt (int attacker, Vector3 dir, com.syvanex.gclient.TargetDamage damage)
	{
	}
	
	public void WeaponSwitched(Weapon newGun) {
		weapon = newGun;
	}
}
