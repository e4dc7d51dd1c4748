/*
 * Drives one in-game character: its movement, gravity, jumping, crouching, hurt reactions, skill
 * effects and footstep audio. Three kinds of character take separate paths: the local user
 * (isUser) moves through a CharacterController with its own gravity and ground and ceiling checks,
 * robots apply vertical motion only while jumping, and other characters have trans.localPosition
 * written directly from Speed or Destination. Init loads role data, heights and reset state before
 * Update relies on _role and arsenal, while Die and ActiveCollider clear jump, pose and skill
 * state. Long actions run as coroutines that take a fresh index from a counter and stop acting
 * once a newer call bumps it.
 */
using client.data;
using com.syvanex.gclient;
using com.syvanex.data;
using com.syvanex.equip;

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Warrior : Antiknock {
	/// <summary>
	/// Length in seconds of the landing dip, used by VelocityRatio, CrickCamera and the groundTime
	/// deadline in Update.
	/// </summary>
	protected const float CrickTime = 0.25f;
	/// <summary>
	/// Subtracted from viewHeight to place ViewBody just below the eye.
	/// </summary>
	protected const float LowTime = 0.15f;
	/// <summary>
	/// Largest fraction of speed lost at the middle of the landing dip, and also the radius of the
	/// upward and downward sphere casts.
	/// </summary>
	protected const float CrickRate = 0.35f;
	/// <summary>
	/// Fall speed above which a landing starts the dip.
	/// </summary>
	protected const float CrickVelocity = 3f;
	/// <summary>
	/// Amplitude of the camera dip, and the sideways offset of the name card.
	/// </summary>
	protected const float CrickSwing = 0.05f;
	
	public event Action<EAction> MoveChangeEvent;
	
	public event Action<EPose> PoseChangeEvent;
	
	public event Action<int, Vector3, TargetDamage> HurtEvent;
	
	public event Action<int, int> DeadEvent;
	
	/// <summary>
	/// Kept in step with Unity's renderer visibility callbacks below.
	/// </summary>
	public bool isVisible { get; private set; }
	
	public Transform ViewBody { get; private set; }
	
	/// <summary>
	/// Most upward-facing normal among this frame's downward controller hits. Update zeroes it
	/// before each Move, so it holds only the current frame's hits.
	/// </summary>
	[HideInInspector]
	public Vector3 groundNormal;

	public AudioArg stepAudio { get; set; }
	
	public NavMeshAgent navMeshAgent { get; private set; }
	
	/// <summary>
	/// Current, interpolated eye height. EyeStand gives the standing target instead.
	/// </summary>
	public float EyeHeight {
		get { return viewHeight; }
	}
	
	public float EyeStand {
		get { return ViewHeight; }
	}
	
	private CharacterController controller;
	private CapsuleCollider capsuleCollider;
	private AnimationAct animactionAct;
	
	public Transform namecard;

	public AArsenal arsenal { get; private set; }
	
	public BaseBehaviour behaviour { get; set; }
	
	/// <summary>
	/// Null when no arsenal has been found.
	/// </summary>
	public AWeapon weapon {
		get { return arsenal == null ? null : arsenal.weapon; }
	}
	
	/// <summary>
	/// Returns -1 when there is no arsenal.
	/// </summary>
	public int PreWeapon {
		get { return arsenal == null ? -1 : arsenal.WeaponID; }
	}
	
	/// <summary>
	/// Fixed at 1 unit above the feet, whatever the pose.
	/// </summary>
	public Vector3 AimedPosition {
		get { return trans.position + Vector3.up * 1f; }
	}

	public Vector3 ViewPosition {
		get { return trans.position + Vector3.up * viewHeight; }
	}
	
	public Vector3 BodyPosition {
		get { return trans.position + Vector3.up * bodyHeight * 0.5f; }
	}
	
	public bool running {
		get { return action == EAction.Run; }
	}
	
	public EAction action { get; private set; }
	
	public EPose pose { get; private set; }
	
	public bool isUser { get; private set; }
	
	public bool isRobot {
		get { return client.DataPool.IsRobot(roleid); }
	}
	
	public bool isZombie {
		get { return _role.camp == 3; }
	}
		
	/// <summary>
	/// Raises MoveChangeEvent only on a real change. force re-announces the current action, which
	/// landing and ActiveCollider rely on.
	/// </summary>
	private void ChangeMove(EAction a, bool force = false) {
		if (action != a || force) {
			action = a;
			if (MoveChangeEvent != null) {
				MoveChangeEvent(action);
			}
		}
	}
	
	private void ChangePose(EPose p, bool force = false) {
		if (pose != p || force) {
			pose = p;
			if (PoseChangeEvent != null) {
				PoseChangeEvent(pose);
			}
		}
	}

	/// <summary>
	/// A viewing (inspection) model counts as alive even when the data pool says otherwise, so its
	/// updates and actions keep running.
	/// </summary>
	public override bool alive {
		get { return client.DataPool.IsAlive(roleid) || viewing; }
	}
	
	public override int side {
		get { return _side; }
	}
	
	/// <summary>
	/// Gate for shooting, grenades and reloading.
	/// </summary>
	public bool Active {
		get { return alive && Status.HasActive; }
	}
	
	public int gender {
		get { return _role.gender; }
	}
	
	public int language {
		get { return _role.language; }
	}
	
	public Role RoleInfo {
		get { return _role; }
	}
	
	public AudioProperty Property {
		get { return AudioProperty.From(gender, language); }
	}
	
	public bool Invisible { get; private set; }
	
	public Collider[] colliders { get; private set; }
	
	public Renderer[] renders { get; private set; }
	
	public bool HitBeforeDie { get; set; }
	
	[HideInInspector]
	public PosSyncClient cachedPosSyncClient;
	
	[HideInInspector]
	public GameObject cachedGo;
	
	public void OnEnable() {
		hackLayerCounts = 0;
	}
	
	public void OnBecameInvisible() {
		isVisible = false;
	}
	
	public void OnBecameVisible() {
		isVisible = true;
	}
	
	#region Handle Terrain Normal
	[HideInInspector]
	public Vector3 lastGroundNormal = Vector3.up;
	
	private int lastUnderneethLayer;
	
	private int hackLayerCounts = 0;
	
	/// <summary>
	/// Invoked by Unity during controller.Move. It keeps the normal with the largest y among hits
	/// taken while moving downward. For example, hits with normals of y 0.6 and then 0.95 in one
	/// frame leave groundNormal.y at 0.95, and lastUnderneethLayer takes the layer of that
	/// collider.
	/// </summary>
	public void OnControllerColliderHit(ControllerColliderHit hit) {
		// bottom normal
		if (hit.normal.y > 0) {
			if (hit.moveDirection.y < 0) {
				if (hit.normal.y > groundNormal.y) {
					groundNormal = hit.normal;
					lastUnderneethLayer = hit.collider.gameObject.layer;
				}
			}
		}
	}
	
	/// <summary>
	/// One static path shared by every Warrior and reused on each Destination set. Its corners are
	/// only meaningful inside that setter.
	/// </summary>
	private static readonly NavMeshPath path = new NavMeshPath();
	
	private Vector3 destination;
	
	public Vector3 Destination {
		get { return destination; }
		// Ignored when not alive. A 0.5-radius sphere cast from the eye toward the target looks
		// for a blocker. If one is found and a nav path exists, the character heads for
		// corners[1], the first waypoint after the start, at VelocityRun. Otherwise Lerp(0,
		// dir/dt, 2dt) works out to 2·dir while dt ≤ 0.5. For example, a target 1 unit away gives
		// 2 units per second.
		set {
			if (!alive) {
				return;
			}
			destination = value;
			Vector3 dir = destination - trans.position;
			Ray re = new Ray(ViewPosition, dir);
			bool findBarrier = Physics.SphereCast(re, 0.5f, dir.magnitude, 2);
			if (findBarrier && NavMesh.CalculatePath(trans.position, destination, -1, path) 
				&& path.corners.Length > 1) {				
				Speed = VelocityRun * (path.corners[1] - trans.position).normalized;
			} else {
				Speed = Vector3.Lerp(Vector3.zero, dir / Time.deltaTime, 2.0f * Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Raw input velocity of the user, before any air blending.
	/// </summary>
	protected Vector3 touchVelocity = Vector3.zero;

	private Vector3 _speed;
	
	/// <summary>
	/// Vertical velocity, with positive values pointing up.
	/// </summary>
	protected float velocityY;
	
	/// <summary>
	/// Time at which the current landing dip ends.
	/// </summary>
	protected float groundTime = 0f;
	
	protected bool cricking = false;
	
	protected float crickElapse = 0f;
	
	/// <summary>
	/// True when the user was not grounded in the last Update. The next grounded frame is treated
	/// as a landing.
	/// </summary>
	protected bool hovering = false;
	
	protected float recedeElapse = (float)int.MaxValue;
	
	protected float recedeTime = 0f;
	
	protected Vector3 recedeDir = Vector3.zero;
	
	protected Vector3 recedeSpeed = Vector3.zero;
	
	public Vector3 Speed {
		// For the user, an active knockback overrides input. It returns -recedeSpeed, pushing away
		// from the hurt source, and sets action to Walk without raising MoveChangeEvent.
		// Otherwise, running uses _speed minus SpeedDown, airborne uses _speed, and grounded
		// walking uses touchVelocity, all scaled by VelocityRatio. Unless Status.Rounding or
		// AGreenGuider.HasMove is true, only the vertical part is kept. Other characters get
		// _speed unchanged.
		get {
			if (isUser) {
				if (recedeTime > 0f) {
					_speed = -recedeSpeed;
					action = EAction.Walk;
					return -recedeSpeed;
				}
				Vector3 v = ((running ? _speed - SpeedDown : (hovering ? _speed : touchVelocity)) * VelocityRatio);
				return (Status.Rounding || AGreenGuider.HasMove) ? v : Vector3.up * v.y;
			} else {
				return _speed;
			}
		}
		// In the air, the user's stored speed blends toward input by dt per set while jumping and
		// by 2·dt while falling, so at dt 0.02 it moves 2% or 4% of the way. The action is derived
		// from the raw value. The early return means step audio and the auto stand-up run only
		// when the action changes.
		set {
			Vector3 v = value;
			if (isUser) {
				touchVelocity = value;
				if (jumping) {
					v = Vector3.Lerp(_speed, touchVelocity, Time.deltaTime);
				} else if (!controller.isGrounded) {
					v = Vector3.Lerp(_speed, touchVelocity, Time.deltaTime * 2f);
				}
			}
			_speed = v;
			EAction a = Consts.Convert(this, value, isUser);
			if (a == action) {
				return;
			}
			
			ChangeMove(a);
			PlayStepAudio(running && EPose.Stand == pose, 0f);
			
			if (running && crouching && !isUser && !isRobot) {
				// auto stand up
				Stand();
			}
		}
	}
	
	/// <summary>
	/// The reduction is armor plus weapon penalty, minus talent and skill bonuses. If it reaches
	/// the current speed, the result equals _speed, which brings the run to zero. For example,
	/// _speed (5,0,0), armor 0.5, weapon 0.3, speedAcc 0.2 and no skill give d 0.6, so the run is
	/// 4.4. A negative total subtracts a negative vector, which adds speed.
	/// </summary>
	private Vector3 SpeedDown {
		get {
			if (running) {
				float d = armorSpeedDown;
				if (weapon != null) {
					d += weapon.SpeedDown;
				}
				d -= speedAcc;
				d -= skillSpeedPlus;
				if (d >= _speed.magnitude) {
					return _speed;
				} else {
					Vector3 v = _speed;
					v.y = 0f;
					return v.normalized * d;
				}
			}
			return Vector3.zero;
		}
	}
	
	/// <summary>
	/// Maps the held weapon's equip slot to an animation type. It falls back to 1 when there is no
	/// player data, the item is unknown, or the slot is not listed.
	/// </summary>
	public int ActType {
		get {
			PlayerData playerData = client.DataPool.GetPlayerData(roleid);
			if (playerData != null) {
				Item item = GameData.instance.getItem(playerData.weaponid);
				if (item != null) {
					// knife
					if (item.equipPos == 11) {
						return 1;
					}
					// secondary
					if (item.equipPos == 12) {
						return 0;
					}
					// big gun
					if (item.equipPos == 50) {
						return 2;
					}
					// melee
					if (item.equipPos == 41 || item.equipPos == 42) {
						return 3;
					}
				}
			}
			return 1;
		}
	}
	
	/// <summary>
	/// Caches components and sets up the controller with no step offset, a 90° slope limit and a
	/// 0.35 radius. It leaves the NavMeshAgent disabled until a robot needs it and makes sure a
	/// NavMeshObstacle exists. The collider falls back to a capsule on the "Profile" child.
	/// </summary>
	public override void Awake() {
		base.Awake();
		
		cachedGo = gameObject;
		cachedGo.AddComponent<ShaderFilter>();

		animactionAct = GetComponent<AnimationAct>();
		cachedPosSyncClient = GetComponent<PosSyncClient>();

		_speed = Vector3.zero;
		hovering = cricking 
			= jumping 
			= crouchChanging 
			= crouching = false;
		
		navMeshAgent = GetComponent<NavMeshAgent>();
		if (navMeshAgent != null) {
			navMeshAgent.speed = 3.5f;
			navMeshAgent.enabled = false;
		}
		NavMeshObstacle ob = GetComponent<NavMeshObstacle>();
		if (ob == null) {
			gameObject.AddComponent<NavMeshObstacle>();
		}
		
		controller = GetComponent<CharacterController>();
		if (controller != null) {
			controller.detectCollisions = true;
			controller.slopeLimit = 90f;
			controller.stepOffset = 0f;
			controller.radius = 0.35f;
		}
		
		capsuleCollider = GetComponent<CapsuleCollider>();
		if (capsuleCollider == null) {
			Transform profile = transform.FindChild("Profile");
			if (profile != null) {
				capsuleCollider = profile.GetComponent<CapsuleCollider>();
			}
		}
		
		// Captured once here, so colliders or renderers added to children later are not toggled by
		// ActiveCollider or ShowRenders.
		colliders = GetComponentsInChildren<Collider>();
		renders = GetComponentsInChildren<Renderer>();
		
		namecard = trans.FindChild("NameCard");
		// FriendMarkCamera is static, so only the first Warrior found with that child assigns it.
		if (FriendMarkCamera == null) {
			Transform cameraTrans = transform.FindChild("LookObject/FriendMarkCamera");
			if (cameraTrans != null) {
				FriendMarkCamera = cameraTrans.GetComponent<Camera>();
				FriendMarkCamera.fieldOfView = 45;
			}
		}
		
		//attach for view indicator
		Transform bipTransform = trans.FindChild("Bip01");
		if (bipTransform != null) {
			NGUITools.SetLayer(bipTransform.gameObject, 21);
		}
	}
	
	/// <summary>
	/// Shared by all Warrior instances.
	/// </summary>
	public static Camera FriendMarkCamera { get; private set; }
	
	/// <summary>
	/// Speed dips along half a sine during the landing dip. At crickElapse 0.125 (half of
	/// CrickTime), sin(π/2) = 1 gives 1 − 0.35 = 0.65. At 0 and at 0.25 the ratio is back to 1.
	/// </summary>
	private float VelocityRatio {
		get {
			if (cricking) {
				return 1f - Mathf.Sin(Mathf.PI * crickElapse / CrickTime) * CrickRate;
			}
			return 1f;
		}
	}
	
	/// <summary>
	/// Does nothing while not alive. The user path resolves grounding, handles landing, integrates
	/// gravity, adds slope sliding and moves the controller. Robots and other characters only
	/// change their transform.
	/// </summary>
	public void Update() {
		if (!alive) {
			return;
		}
		float currTime = Time.time;
		
		float dt = Time.deltaTime;
		bool grounded;
		
		if (isUser) {
			// About once per second, the static-only isForceGrounded check replaces the normal
			// one.
			if ((currTime - lastForceGroundCheckTime) > 1f) {
				lastForceGroundCheckTime = currTime;
				grounded = isForceGrounded;
			} else {
				grounded = isGrounded;
			}
			// Speed is sampled before the landing logic, so this frame's movement still uses the
			// previous hovering and cricking state.
			Vector3 v = Speed * dt;
			// A landing happens here: grounded now while hovering was set last frame. A fall
			// faster than 3 starts the 0.25 s dip and the camera swing. _speed resets to input and
			// the fall speed goes to behaviour.
			if (grounded && hovering) {
				float fallVelocity = Mathf.Abs(velocityY);
				if (fallVelocity > CrickVelocity) {
					cricking = true;
					groundTime = currTime + CrickTime;
					StartCoroutine(CrickCamera());
				}			
				_speed = touchVelocity;
				behaviour.Fall(fallVelocity);
			}
			hovering = !grounded;
			if (cricking && currTime >= groundTime) {
				cricking = false;
			}
			
			// Cleared so that only hits from this frame's Move can raise it again.
			groundNormal = Vector3.zero;
			if (grounded && !jumping) {
				// A small constant downward speed keeps the controller pressed to the ground. With
				// Gravity 10 and dt 0.02 it is −0.2.
				velocityY = -Gravity * dt;
			} else {
				// Checked both before and after gravity, so upward velocity never carries on into
				// a ceiling.
				if (velocityY > 0f && isCeilinged) {
					velocityY = 0f;
				}
				velocityY -= Gravity * dt;
				if (velocityY > 0f && isCeilinged) {
					velocityY = 0f;
				}
			}
			
			// On a steep surface (normal y ≤ 0.8) or over layer 8, the character slides
			// horizontally along the normal at 1 unit per second. A normal with almost no
			// horizontal part gets random x and y first, so the normalized direction is not zero.
			if ((lastGroundNormal.y <= 0.8f) || (lastUnderneethLayer == 8)) {
				if (Mathf.Abs(lastGroundNormal.x) + Mathf.Abs(lastGroundNormal.z) < 0.01f) {
					lastGroundNormal.x = UnityEngine.Random.value;
					lastGroundNormal.y = UnityEngine.Random.value;
				}
            
				Vector3 lastNormalXZ = new Vector3(lastGroundNormal.x, 0, lastGroundNormal.z);
				v = v + (dt * lastNormalXZ.normalized);
			}
			
			// While not jumping on near-flat ground whose last hit was on layer 2 or 20, a counter
			// grows by one per frame. At 300 it reports the user and calls GameUIFacade.onQuit,
			// then returns. The counter resets to zero only when no quit handler is set. OnEnable
			// also resets it, and DoJump adds 20.
			if (lastGroundNormal.y > 0.8f) {
				if ((lastUnderneethLayer == 2) || (lastUnderneethLayer == 20)) {
					if (!jumping) {
						++hackLayerCounts;
						if (hackLayerCounts >= 300) {
							ClientManager.Report(2, UserManager.GetUserId(), "In HackLayer");
							if (GameUIFacade.onQuit != null) {
								GameUIFacade.onQuit();
								return;
							}
							hackLayerCounts = 0;
						}
					}	
				}
			}
					
			// Cleared so the next frame's layer comes only from its own controller hits.
			lastUnderneethLayer = 0;
			
			// Caps the downward step at 0.5 per frame. For example, velocityY −40 at dt 0.02 would
			// give −0.8, which is clamped to −0.5.
			v.y += Mathf.Max(-0.5f, velocityY * dt);
			if (controller.enabled) {
				controller.Move(v);
			}

			// Only a hit with y above 0.2 replaces the remembered normal, so airborne frames keep
			// the last ground.
			if (groundNormal.y > 0.2f) {
				lastGroundNormal = groundNormal;
			}
		} else if (isRobot) {
			// Robots apply only vertical jump motion here, through UpdateVelocityY.
			if (jumping) {
				UpdateVelocityY();
				trans.localPosition = trans.localPosition + (velocityY * Vector3.up * dt);
			}
		} else {
			// While jumping, other characters ease horizontally toward destination at 5·dt and
			// follow gravity. Once falling faster than 3, they never drop below destination.y.
			if (jumping) {
				velocityY -= Gravity * dt;
				float dh = velocityY * dt + trans.localPosition.y;
				Vector3 pos = Vector3.Lerp(trans.localPosition, destination, 5f * dt);
				if (velocityY < -3f && dh >= destination.y) {
					pos.y = dh;
				} else if (velocityY < -3f && dh < destination.y) {
					pos.y = destination.y;
				}
				trans.localPosition = pos;
			} else {
				velocityY = 0f;
				trans.localPosition = trans.localPosition + (Speed * dt);
			}
		}
	}
	
	/// <summary>
	/// Uses the controller flag first, then a 1.1-unit ray from 1 unit above the feet, so ground up
	/// to 0.1 below the feet counts. A hit also snaps the transform to 0.08 above the hit point.
	/// </summary>
	private bool isGrounded {
		get {
			if (controller != null && controller.isGrounded) {
				return true;
			}
			RaycastHit hitinfo;
			Ray ray = new Ray(trans.position + Vector3.up, -Vector3.up);
			bool grounded = Physics.Raycast(ray, out hitinfo, 1.1f, -2162949); // ray length is 1.1
			if (grounded) {
				// ground detection
				trans.position = hitinfo.point + new Vector3(0f, 0.08f, 0f);
			}
			return grounded;
		}
	}
	
	private float lastForceGroundCheckTime = 0;
	
	/// <summary>
	/// Uses its own layer mask and snaps only onto static objects. Update calls it about once per
	/// second for the user.
	/// </summary>
	private bool isForceGrounded {
		get {
			RaycastHit hitinfo;
			Ray ray = new Ray(trans.position + Vector3.up, -Vector3.up);
			bool grounded = Physics.Raycast(ray, out hitinfo, 1.1f, 1048581);
			if (grounded && hitinfo.transform.gameObject.isStatic) {
				// ground detection
				trans.position = hitinfo.point + new Vector3(0f, 0.08f, 0f);
			}
			return grounded;
		}
	}
	
	/// <summary>
	/// True on the controller's Above flag, or when a 0.1-unit ray from the top of the current body
	/// hits.
	/// </summary>
	private bool isCeilinged {
		get {
			if (controller != null && (controller.collisionFlags & CollisionFlags.Above) != 0) {
				return true;
			}
			Ray re = new Ray(trans.position + Vector3.up * bodyHeight, Vector3.up);
			return Physics.Raycast(re, 0.1f, -2097409);
		}
	}
	
	/// <summary>
	/// A sphere cast of radius CrickRate up to just under the standing height. It blocks standing
	/// up while crouched under cover.
	/// </summary>
	private bool hasStandSpace {
		get {
			if (controller != null && (controller.collisionFlags & CollisionFlags.Above) != 0) {
				return false;
			}
			Ray re = new Ray(trans.position, Vector3.up);
			return !Physics.SphereCast(re, CrickRate, BodyHeight - 0.1f, -257);
		}
	}
	
	/// <summary>
	/// Like hasStandSpace, but measured to the current body height and with the opposite sense.
	/// Jump refuses to start when it is true.
	/// </summary>
	private bool NonJumpSpace {
		get {
			if (controller != null && (controller.collisionFlags & CollisionFlags.Above) != 0) {
				return true;
			}
			Ray re = new Ray(trans.position, Vector3.up);
			return Physics.SphereCast(re, CrickRate, bodyHeight, -257);
		}
	}
	
	/// <summary>
	/// Robot gravity step. It zeroes rising speed under a ceiling, falls while rising or off
	/// ground, and copies the result into _speed.y.
	/// </summary>
	private void UpdateVelocityY() {
		if (velocityY > 0f && isCeilinged) {
			velocityY = 0f;
		}
		if ((velocityY > 0f) || !isGrounded) {
			velocityY -= Gravity * Time.deltaTime;
		} else {
			velocityY = 0f;
		}
		_speed.y = velocityY;
	}
	#endregion
		
	/// <summary>
	/// Drops move and pose subscribers along with the object.
	/// </summary>
	public void OnDestroy() {
		MoveChangeEvent = null;
		PoseChangeEvent = null;
	}
	
	#region INSPECT PLAYER
	/// <summary>
	/// Inspection mode, set only by EnableViewing and cleared by Init.
	/// </summary>
	public bool viewing { get; private set; }
	/// <summary>
	/// Takes the role to show and hides every actor part through Recursive.
	/// </summary>
	public void EnableViewing(Role role) {
		viewing = true;
		_role = role;
		arsenal = GetComponentInChildren<AArsenal>();
		Recursive();
	}
	
	/// <summary>
	/// Hides all cached parts, then shows the named ones. Each name must be a part Recursive found,
	/// otherwise the dictionary indexer throws.
	/// </summary>
	public void ViewSpecialSubjoins(LinkedList<string> specials) {		
		Recursive();
		foreach (string subjoin in specials) {
			parts[subjoin].SetActive(true);
		}
	}	

	#endregion
	
	/// <summary>
	/// When there is no room to stand, it crouches and tells Operations whether that succeeded.
	/// </summary>
	public void TryPose() {
		if (!hasStandSpace) {
			bool crouched = Crouch();
			if (Operations.Instance != null) {
				Operations.Instance.SetCrouch(crouched);
			}
		}
	}
	
	#region SKILL
	
	/// <summary>
	/// Generation counters. Only the newest task of each kind resets the shared skill fields when
	/// it ends.
	/// </summary>
	private int rageIndex;
	private int steelIndex;
	private int fogIndex;
	
	/// <summary>
	/// Set to now plus the longer of cooldown and duration.
	/// </summary>
	protected float skillActiveTime = -int.MaxValue;
	protected float skillRecedeRate = 1f;
	protected float skillSpeedPlus = 0f;
	
	protected BioSkill skillInfo;
	
	/// <summary>
	/// Loaded from the bio property in Init.
	/// </summary>
	protected float healWait = (float)int.MaxValue;
	protected float healSpeed;
	
	/// <summary>
	/// Unknown skill ids are ignored. Only one task starts, with rage taking precedence over steel
	/// and steel over fog. The user gets the UI effect and weapon preparation, while other
	/// characters get the model effect on their transform.
	/// </summary>
	public void Skill(int skillid) {
		BioSkill skill = GameData.instance.GetBioSkill(skillid);
		if (skill == null) {
			return;
		}
		
		skillInfo = skill;
		skillActiveTime = Time.time + Mathf.Max(skill.cd, skill.duration);
		if (isUser) {
			if (weapon != null) {
				weapon.GetComponent<AnimationAct>().Skill(-1f);
				weapon.Prepare(true, false);
			}
			ACacheEffects.Add(skill.uiEffect, skill.duration);
		} else {
			Level.AddSkillEffect(trans, skill.modelEffect, skill.duration);
		}
		bool rage = (skill.rageHpMinus > 0) || (skill.rageSpeedPlus != 0) || (skill.rageCrickMinus != 0);
		bool steel = (skill.steelHpRate != 0) || (skill.steelAcRate != 0) || (skill.steelCrickMinus != 0);
		bool fog = (skill.fogSpeedMinus != 0) || (skill.jumpSpeedRate != 0) || (skill.fogDetect != 0);

		if (rage) {
			Level.RemoveSkillEffect(trans, "Zombie_Recovery");
			StartCoroutine(RageSkillTask(skill));
		} else if (steel) {
			StartCoroutine(SteelSkillTask(skill));
		} else if (fog) {
			StartCoroutine(FogSkillTask(skill));
		}
	}
	
	/// <summary>
	/// rageCrickMinus is a percentage cut to knockback, so 30 gives a recede rate of 0.7. After the
	/// duration, only the latest rage run restores defaults.
	/// </summary>
	private IEnumerator RageSkillTask(BioSkill skill) {
		int index = ++rageIndex;
		skillSpeedPlus = skill.rageSpeedPlus;
		skillRecedeRate = ((100 - skill.rageCrickMinus) * 0.01f);
		yield return new WaitForSeconds(skill.duration);
		if (index == rageIndex) {
			skillRecedeRate = 1f;	// reset recede rate
			skillSpeedPlus = 0f;
			skillInfo = null;
			if (isUser) {
				ACacheEffects.Remove(skill.uiEffect);
				if (weapon != null) {
					weapon.Prepare(false, false);
				}
			}
		}
		yield break;
	}
	
	/// <summary>
	/// Works like the rage task, but only scales knockback, using steelCrickMinus.
	/// </summary>
	private IEnumerator SteelSkillTask(BioSkill skill) {
		int index = ++steelIndex;
		skillRecedeRate = ((100 - skill.steelCrickMinus) * 0.01f);
		yield return new WaitForSeconds(skill.duration);
		if (index == steelIndex) {
			skillRecedeRate = 1f;
			skillInfo = null;
			if (isUser) {
				ACacheEffects.Remove(skill.uiEffect);
				if (weapon != null) {
					weapon.Prepare(false, false);
				}
			}
		}
		yield break;
	}
	
	/// <summary>
	/// Gravity becomes a percentage of 10, so jumpSpeedRate 60 gives 6. Other characters' renderers
	/// are hidden for the duration and shown again only if the round is running and they are alive.
	/// </summary>
	private IEnumerator FogSkillTask(BioSkill skill) {
		int index = ++fogIndex;
		skillSpeedPlus = -skill.fogSpeedMinus;
		Gravity = 10f * (skill.jumpSpeedRate) * 0.01f;
		if (!isUser) {
			ShowRenders(false);
		}
		yield return new WaitForSeconds(skill.duration);
		if (index == fogIndex) {
			skillSpeedPlus = 0f;
			Gravity = 10f;
			skillInfo = null;
			if (isUser) {
				ACacheEffects.Remove(skill.uiEffect);
				if (weapon != null) {
					weapon.Prepare(false, false);
				}
			} else {
				if (Status.Rounding && alive) {
					ShowRenders(true);
				}
			}
		}
		yield break;
	}
	
	/// <summary>
	/// Toggles every cached renderer and the Invisible flag. For matrix roles the matrix mark
	/// follows the visibility.
	/// </summary>
	private void ShowRenders(bool enable) {
		Invisible = !enable;
		foreach (Renderer r in renders) {
			r.enabled = enable;
		}
		if (client.DataPool.IsMatrix(roleid)) {
			if (enable) {
				AttachMatrixMark();
			} else {
				RemoveMatrixMark();
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Called for each new life or assignment. Stats come from the role's bio property. speedAcc is
	/// a talent percentage of run speed, so SpeedAcc 10 with run 5 gives 0.5. Traits sets heights
	/// before the resets, and ActiveCollider(true) then forces Stand and Idle.
	/// </summary>
	public override void Init(int rid) {
		base.Init(rid);
		viewing = false;
		SetDefaultStep(false);
		
		isUser = client.DataPool.IsHero(rid);		
		// Only the user has a look target, the first child, which RepositionLook moves.
		lookat = !isUser ? null : trans.GetChild(0).transform;
		
		PlayerData data = client.DataPool.GetPlayerData(rid);		
		Role role = CsRoleMgr.instance.GetRoleById(data.actorid);
		BioProperty bioProperty = GameData.instance.GetBioProperty(role.bioProperty);		
		if (bioProperty != null) {
			VelocityRun = bioProperty.runSpeed;
			VelocityWalk = bioProperty.walkSpeed;
			VelocityCrouchWalk = bioProperty.crouchSpeed;
			JumpHeight = bioProperty.jumpHeight;
			healWait = bioProperty.healWait;
			healSpeed = bioProperty.healSpeed;
		}
		armorSpeedDown = data.ArmorDown;
		speedAcc = !isUser ? 0f : TalentManager.SpeedAcc * 0.01f * VelocityRun;
		arsenal = !isUser ? GetComponent<AArsenal>() : GetComponentInChildren<AArsenal>();
		_side = data.side;
		_role = role;
		
		Traits();
		
		ResetRecede();
		ResetSkills();

		ActiveCollider(true);
		
		HitBeforeDie = false;
		
		// Created once for other characters, as a point just below the eye for viewing skills.
		if (!isUser && ViewBody == null) {
			// for view some skills
			ViewBody = new GameObject("ViewBody").transform;
			ViewBody.parent = transform;
			ViewBody.localRotation = Quaternion.identity;
			ViewBody.localPosition = new Vector3(0, viewHeight - LowTime, 0.2f);
		}
		
		// The user only gains subjoin speed. Other characters split subjoins into named body
		// parts, which are shown, and ids, which are hooked onto the arsenal.
		SubjoinMap subjoins = BuffCounter.GetSubjoinMap(roleid, role.id);
	
		if (subjoins != null) {
			if (isUser) {
				speedAcc += BuffCounter.GainSubjoinSpeed(subjoins);				
			} else {
				LinkedList<int> l = new LinkedList<int>();
				LinkedList<string> specials = new LinkedList<string>();
				foreach (KeyValuePair<int, int> pair in subjoins.subjoins) {
					Subjoin sub = GameData.instance.GetSubjoin(pair.Value);
					if (sub == null) {
						continue;
					}
					if (!string.IsNullOrEmpty(sub.actorPart)) {
						specials.AddLast(sub.actorPart);
					} else {
						l.AddLast(sub.id);
					}
				}
				arsenal.Hook(gender, l);
				Recursive();					
				foreach (string subjoin in specials) {
					parts[subjoin].SetActive(true);
				}
			}
		} else if (!isUser) {
			Recursive();
		}
	}
	
	protected readonly Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();
	
	private bool recursive = false;
	/// <summary>
	/// The first call searches the hierarchy for each ActorParts name, caching and hiding the ones
	/// found. Later calls only hide cached parts, so parts added afterwards are never picked up.
	/// </summary>
	private void Recursive() {
		if (!recursive) {
			recursive = true;
			foreach (string child in GameData.instance.ActorParts) {
				Transform t = Util.FindChildrenRecursive(trans, child);
				if (t != null) {
					t.gameObject.SetActive(false);
					parts[child] = t.gameObject;
				}
			}
		} else {
			foreach (var item in parts.Values) {
				item.SetActive(false);
			}
		}
	}
	
	#region WEAPON & BATTLE CACHE
	/// <summary>
	/// Zombies reshape the arsenal from their role instead of taking the picked weapon.
	/// </summary>
	public void PickWeapon(int weaponid, int ammoid, int ammoReserve, int ammoInClip) {
		if (isZombie) {
			arsenal.Reshape(_role);
		} else {
			arsenal.Pick(weaponid, ammoid, ammoReserve, ammoInClip);
		}
	}

	/// <summary>
	/// Shooting, grenades and reloading are forwarded only while Active. ExplodeGrenade is
	/// forwarded regardless.
	/// </summary>
	public void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets) {
		if (Active) {
			behaviour.Shoot(from, dir, targets);
		}
	}
	
	public void MultiShoot(List<ShootHit> shoots) {
		if (Active) {
			behaviour.MultiShoot(shoots);
		}
	}

	public void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid) {
		if (Active) {
			behaviour.ThrowGrenade(from, speed, grenadeid);
		}
	}
	
	public void ExplodeGrenade(Vector3 from, int grenadeid, int serial) {
		behaviour.ExplodeGrenade(from, grenadeid, serial);
	}

	public void FillBullet() {
		if (Active) {
			behaviour.FillBullet();
		}
	}

	/// <summary>
	/// A viewing model that is not Active still finishes the reload on its own weapon.
	/// </summary>
	public void FillBulletStop(int times) {
		if (Active) {
			behaviour.FillBulletStop(times);
		} else if (viewing && weapon != null) {
			weapon.FillBulletStop(times);
		}
	}
	
	public void ChangeWeapon(int weaponpos) {
		if (alive) {
			behaviour.ChangeWeapon(roleid, weaponpos);		
		}
	}
	
	public void Action(int act) {
		if (alive) {
			behaviour.Action(act);
		}
	}

	private void JumpNotify() {
		if (!alive) {
			return;
		}
		behaviour.Jump(trans.position, Speed);
	}
	
	#endregion
	
	#region HURT & DIE

	/// <summary>
	/// The direction is horizontal, toward the hurt source. A delay needs a coroutine, which is
	/// only started while the object is active in the hierarchy. Otherwise the hurt is applied at
	/// once.
	/// </summary>
	public void OnHurt(int shooter, TargetDamage damage, Vector3 from, float gap) {		
		Vector3 dir = from - trans.position;
		dir.y = 0;
		if (gap > 0 && gameObject.activeInHierarchy) {
			StartCoroutine(DelayHurt(shooter, damage, dir, gap));
		} else {
			OnHurt(shooter, damage, dir);
		}
	}

	private IEnumerator DelayHurt(int shooter, TargetDamage damage, Vector3 dir, float delay) {
		yield return new WaitForSeconds(delay);
		OnHurt(shooter, damage, dir);
	}
	
	/// <summary>
	/// Subscribers hear of the hurt before effects play. A zombie user is knocked back using the
	/// shooter's gun bioHit as the time and bioHitSpeed as the speed, and only when both are
	/// positive.
	/// </summary>
	private void OnHurt(int shooter, TargetDamage damage, Vector3 dir) {
		HurtEvent(shooter, dir, damage);
		OnHurt(shooter, damage, dir, trans.position);
		// receed
		if (isZombie) {
			if (isUser) {
				recedeDir = dir; recedeDir.Normalize();
				float speedForce = 0f;
				float timeForce = 0f;
				PlayerData pd = client.DataPool.GetPlayerData(shooter);
				if (pd != null) {
					Gun gun = GameData.instance.GetGun(pd.weaponid);
					if (gun != null) {
						timeForce = gun.bioHit;
						speedForce = gun.bioHitSpeed;
					}
				}
				// recede player
				if (speedForce > 0f && timeForce > 0f) {
					StartCoroutine(RecedeTask(timeForce, speedForce));
				}
			}
			Level.RemoveSkillEffect(trans, "Zombie_Recovery");
		}
	}
	
	/// <summary>
	/// Plays hit effect and audio only for targets that are not the hero. hitpart 0 ignores hitpos
	/// and uses a point 0.75 above the position.
	/// </summary>
	public static void OnHurt(int shooter, TargetDamage damage, Vector3 dir, Vector3 pos) {
		PlayerData playerData = client.DataPool.GetPlayerData(damage.targetid);
		if (playerData != null && !client.DataPool.IsHero(playerData.roleid)) {
			Vector3 position = pos + BeanConverter.toVector3(damage.hitpos); // hitpos is a local vector
			if (damage.hitpart == 0) {
				position = pos + Vector3.up * 0.75f;
			}
			int hitfire = client.TipInjure.GetHitEFX(playerData, damage.hitpart);
			Level.Instance.AddHitEffect(hitfire, position, dir);
			int audio = client.TipInjure.GetAudio(playerData, hitfire);
			AudioTools.PlayAudio(audio, position, 0.85f);
		}
	}
	
	/// <summary>
	/// Also removes hunter and skill model effects for characters other than the user.
	/// </summary>
	public void OnKilled(int shooter, int killtype) {		
		if (DeadEvent != null) {
			DeadEvent(shooter, killtype);
		}
		Level.RemoveSkillEffect(trans, "Zombie_Recovery");
		if (!isUser) {
			Level.RemoveHunterEffect(arsenal.BoneSpine2);
			if (skillInfo != null) {
				Level.RemoveSkillEffect(trans, skillInfo.modelEffect);
			}
		}
	}
	
	public void PlayDieAudio() {
		if (isZombie) {
			BioProperty bioProperty = GameData.instance.GetBioProperty(RoleInfo.bioProperty);
			if (bioProperty != null) {
				AudioTools.PlayAudio(bioProperty.deadAudio);
			}
		} else {
			client.AudioEffects.AudioExtra(Property, "Dying_", gameObject, 1, 3);	
		}
	}
	
	/// <summary>
	/// Setting Speed to zero goes through the setter, so the move change still fires. Afterwards,
	/// colliders, marks, knockback and skills are cleared, and characters other than the user are
	/// removed from ClientManager.
	/// </summary>
	public void Die() {
		if (arsenal != null) {
			arsenal.Drop();
		}
		Speed = Vector3.zero;	
		ActiveCollider(false);
		RemoveFriendMark();
		RemoveC4Mark();
		RemoveMatrixMark();
		HitBeforeDie = false;
		ResetRecede();
		ResetSkills();
		if (!isUser) {
			ClientManager.Remove(roleid);
		}
	}
	
	#endregion
	
	/// <summary>
	/// Resetting jumpIndex and poseIndex makes any running jump or pose coroutine stop acting.
	/// Stand and Idle are then forced so listeners always hear the reset.
	/// </summary>
	private void ActiveCollider(bool enable) {
		foreach (Collider c in colliders) {
			c.enabled = enable;
		}
		velocityY = 0f;
		jumpIndex = poseIndex = 0;
		hovering = cricking = jumping = crouchChanging = crouching = false;
		ChangePose(EPose.Stand, (true));
		ChangeMove(EAction.Idle, (true));
		// idle first
		if (enable && !isUser && (animactionAct != null)) {
			animactionAct.Stop();
			animactionAct.EnterIdle();
		}
	}
	
	/// <summary>
	/// Forces the step sound to reload from the current map.
	/// </summary>
	public void OnRelive() {
		SetDefaultStep(true);
		behaviour.OnRelive();
	}
	
	public void OnFillBullet() {
		if (weapon != null) {
			weapon.FillBulletBegin();
		}
	}
	
	public void OnFillBulletStop(int times) {
		if (weapon != null) {
			weapon.FillBulletStop(times);
		}
	}
	
	/// <summary>
	/// Codes 3 and 2 match what doUpDown sends through Action, so received pose actions replay
	/// here. Code 4 empties the clip.
	/// </summary>
	public void OnAction(int act) {
		switch (act) {
		case 3:
			Stand();
			break;
			
		case 2:
			Crouch();
			break;

		case 4:
			if (weapon != null) {
				weapon.ClipEmpty();	
			}	
			break;
		}
	}
	
	public void OnJump(Vector3 from, Vector3 speed) {
		Jump();
	}

	#region POSE JUMP FOOTSTEP
	
	public bool crouching { get; private set; }
	
	public bool crouchChanging { get; private set; }
	
	/// <summary>
	/// The low bit holds the flag. The setter increments only on a change, so each change flips it.
	/// </summary>
	private int jumpingInt = 0;
	public bool jumping {
		get {
			return (jumpingInt & 1) != 0;
		}
		private set {
			if (((jumpingInt & 1) != 0) == value) {
				return;
			}
			++jumpingInt;
		}
	}
	
	private int poseIndex = 0;
	private int jumpIndex = 0;
	private int stepIndex = 0;
	private float stepTime;
	
	private int crickIndex = 0;
	/// <summary>
	/// Starts far in the past.
	/// </summary>
	protected float behitTime = -int.MaxValue;
	
	public bool Stand() {		
		return ChangePose(false);
	}
	
	public bool Crouch() {		
		return ChangePose(true);
	}
		
	/// <summary>
	/// Viewing models change only the flag and the animation, not the heights or colliders.
	/// </summary>
	public void StandInView() {
		if (crouching) {
			crouching = false;
			gameObject.GetComponent<AnimationAct>().PlayCrouchUp();
		}
	}
	
	public void CrouchInView() {
		if (!crouching) {
			crouching = true;
			gameObject.GetComponent<AnimationAct>().PlayCrouchDown();
		}
	}
	
	/// <summary>
	/// The user cannot stand without room or during the landing dip, and the user and robots cannot
	/// change pose while jumping. Robots also wait for a change already under way. Other characters
	/// always return true, even when nothing changes.
	/// </summary>
	private bool ChangePose(bool crouch) {
		if (isUser && (!crouch && !hasStandSpace || cricking)) {
			return false;
		}
		if (isUser) {
			if (crouching != crouch && !jumping) {
				StartCoroutine(doUpDown(crouch));
				return true;
			}
		} else if (isRobot) {
			if (crouching != crouch && !crouchChanging && !jumping) {
				StartCoroutine(doUpDown(crouch));
				return true;
			}
		} else {
			if (crouching != crouch) {
				StartCoroutine(doUpDown(crouch));
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// crouching is set first, so the From and To properties read the new state. The heights blend
	/// over 0.1 s. For example, crouching from 1.7 to 1.14 passes 1.42 at 0.05 s. The final snap,
	/// the pose event and clearing crouchChanging happen only if no newer pose change has started.
	/// </summary>
	private IEnumerator doUpDown(bool crouched) {
		int index = ++poseIndex;
		crouchChanging = true;
		crouching = crouched;
		Action(!crouched ? 3 : 2);
		
		float behindTime = Time.time;
		float forwardTime = !crouched ? 0.1f : 0.1f;
		float delta = 0;
		while (index == poseIndex && delta <= 1f) {
			bodyHeight = Mathf.Lerp(BodyHeightFrom, BodyHeightTo, delta);
			viewHeight = Mathf.Lerp(ViewHeightFrom, ViewHeightTo, delta);
			nameHeight = Mathf.Lerp(NameHeightFrom, NameHeightTo, delta);
			TraitHeights();
			yield return 0;
			delta = (Time.time - behindTime) / forwardTime;
		}
		if (index == poseIndex) {
			bodyHeight = BodyHeightTo;
			viewHeight = ViewHeightTo;
			nameHeight = NameHeightTo;
			TraitHeights();
			ChangePose(!crouched ? EPose.Stand : EPose.Crouch, (false));
		}
		if (index == poseIndex) {
			crouchChanging = false;
		}
		yield break;
	}
	
	/// <summary>
	/// The center sits at half the height, so the bottom stays at the feet.
	/// </summary>
	private void ResizeController(float h) {
		if (controller != null) {
			controller.height = h;
			Vector3 center = controller.center;
			center.y = h * 0.5f;
			controller.center = center;
		}
	}
	
	/// <summary>
	/// A crouched character that is not the user has the collider shifted forward by
	/// 0.1·h/BodyHeight. At h 1.14 and BodyHeight 1.7 that is about 0.067.
	/// </summary>
	private void ResizeCapsuleCollider(float h) {
		if (capsuleCollider != null) {
			capsuleCollider.height = h;
			capsuleCollider.center = h * 0.5f * Vector3.up;
			if (!isUser) {
				capsuleCollider.center += !crouching ? Vector3.zero : 0.1f * Vector3.forward * h / BodyHeight;
			}
		}
	}
	
	private void RepositionLook(float h) {
		if (lookat != null) {
			lookat.localPosition = Vector3.up * h;
		}
	}
	
	private void RepositionName(float h) {
		if (namecard != null) {
			namecard.localPosition = Vector3.up * h + 0.1f * Vector3.forward + CrickSwing * Vector3.right;
		}
	}
	
	/// <summary>
	/// Crouching heights are fixed at 1.14, 1 and 1.25. The standing ones come from Traits.
	/// </summary>
	private float BodyHeightFrom {
		get { return !crouching ? 1.14f : BodyHeight; }
	}

	private float BodyHeightTo {
		get { return !crouching ? BodyHeight : 1.14f; }
	}

	private float ViewHeightFrom {
		get { return !crouching ? 1f : ViewHeight; }
	}

	private float ViewHeightTo {
		get { return !crouching ? ViewHeight : 1f; }
	}

	private float NameHeightFrom {
		get { return !crouching ? 1.25f : NameHeight; }
	}

	private float NameHeightTo {
		get { return !crouching ? NameHeight : 1.25f; }
	}
	
	/// <summary>
	/// The user cannot jump while already jumping, under cover, airborne or crouched. Other
	/// characters always jump.
	/// </summary>
	public bool Jump() {
		if (isUser && (jumping || NonJumpSpace)) {
			return false;
		}
		if (isUser && (hovering || crouching)) {
			return false;
		}
		StartCoroutine(DoJump());
		return true;
	}

	/// <summary>
	/// The user's controller shrinks to 1.6 while airborne. Update lowers velocityY, and this loop
	/// waits until the apex. The fall time defaults to rise time (v/g, so 5 and 10 give 0.5 s) and
	/// is refined once ground shows up within JumpHeight, searching for up to 10 s. Other
	/// characters use that time to place the landing animation.
	/// </summary>
	private IEnumerator DoJump() {
		int index = ++jumpIndex;
		jumping = true;
		
		JumpNotify();
		ChangePose(EPose.Jump, (false));
		PlayStepAudio(false, 0f);
		
		if (!isUser) {
			animactionAct.JumpUp();
			if (isRobot && navMeshAgent != null && navMeshAgent.enabled) {
				navMeshAgent.Stop();
				navMeshAgent.enabled = false;
			}
		} else {
			bodyHeight = 1.6f;
			ResizeController(bodyHeight);
		}

		float velocityHight = Consts.VelocityJump(JumpHeight, Gravity);
		velocityY = velocityHight;
		
		while (index == jumpIndex && velocityY > 0f) {
			yield return 0;
		}
		
		float time = velocityHight / Gravity;
		float behindTime = Time.time;
		float forwardTime = time;		
		while (index == jumpIndex && Time.time < behindTime + 10f) {
			Ray re = new Ray(trans.position + 0.36f * Vector3.up, -Vector3.up);			
			RaycastHit hit;
			if (Physics.SphereCast(re, CrickRate, out hit, JumpHeight)) {
				forwardTime = Util.FreeFallTime(velocityY, hit.distance + 0.2f, Gravity);
				break;
			}
			yield return 0;
		}
		
		// The user restores the height and waits until Update sees the ground.
		if (isUser) {
			bodyHeight = BodyHeightTo;
			ResizeController(bodyHeight);
			while (hovering) {
				yield return 0;
			}
		} else {
			if (index == jumpIndex) {
				yield return new WaitForSeconds(forwardTime - 0.2f);
				animactionAct.JumpDown();
			}
			if (index == jumpIndex) {
				yield return new WaitForSeconds(0.47f);
			}
		}
		
		// A landing on a static object in layer 2 or 20 adds 20 to the counter used by Update.
		if (index == jumpIndex && alive) {
			if (isUser) {
				Ray re = new Ray(trans.position + 0.36f * Vector3.up, -Vector3.up);
				RaycastHit hit;
				if (Physics.SphereCast(re, CrickRate, out hit, JumpHeight)) {
					GameObject go = hit.transform.gameObject;
					int layer = go.layer;
					if (go.isStatic) {
						if ((layer == 2) || (layer == 20)) {
							hackLayerCounts += 20;
						}
					}
				}
			} else {
				animactionAct.JumpFinish();
				animactionAct.EnterIdle();
				if (isRobot && navMeshAgent != null) {
					navMeshAgent.enabled = true;
					navMeshAgent.Resume();
				}
			}
			ChangePose(EPose.Stand, (false));
			ChangeMove(action, (true));
			
			FallAudio();
			PlayStepAudio(running);
		}

		if (index == jumpIndex) {
			jumping = false;
		}
		yield break;
	}
	
	/// <summary>
	/// Passing false only bumps stepIndex, which stops any running step loop.
	/// </summary>
	public void PlayStepAudio(bool playing, float delay = 0f) {
		if (playing) {
			StartCoroutine(StepAudio(delay));
		} else {
			stepIndex++;
		}
	}
	
	private void FallAudio() {
		if (stepAudio == null) {
			return;
		}
		AudioManager.ConfigAudio(audio, stepAudio.clip, false, stepAudio.volume, 0.5f);
		audio.Play();
	}
	
	/// <summary>
	/// The index is taken after the delay, so a stop during the delay does not cancel the loop. A
	/// step plays at most once per gap while running.
	/// </summary>
	private IEnumerator StepAudio(float delay) {
		if (stepAudio == null) {
			yield break;
		}
		if (delay > 0f) {
			yield return new WaitForSeconds(delay);
		}
		
		int index = ++stepIndex;
		AudioManager.ConfigAudio(audio, stepAudio.clip, false, stepAudio.volume, 1f);
		while (index == stepIndex && running) {
			if (Time.time > stepTime + stepAudio.gap) {
				audio.Play();
				stepTime = Time.time;
			}
			yield return new WaitForSeconds(stepAudio.gap);
		}
		yield break;
	}
	
	/// <summary>
	/// Keeps an existing step sound unless forced.
	/// </summary>
	private void SetDefaultStep(bool force) {
		if (stepAudio == null || force) {
			stepAudio = AudioTools.FromAudio(client.DataPool.CurrentMap.stepAudio);
		}
	}
	
	#endregion
	
	#region MATRIX MARK
	
	public void AttachFriendMark() {
		ACache.AttachMark(namecard, "FriendMark", 0.15f);
	}
	
	public void RemoveFriendMark() {
		ACache.RemoveMark(namecard, "FriendMark");
	}
	
	public void AttachC4Mark() {
		ACache.AttachMark(namecard, "C4Mark", 0.35f);
	}
	
	public void RemoveC4Mark() {
		ACache.RemoveMark(namecard, "C4Mark");
	}
	
	public void AttachMatrixMark() {
		ACache.AttachMark(namecard, "Muti_Mark", 0.3f);
	}
	
	public void RemoveMatrixMark() {
		ACache.RemoveMark(namecard, "Muti_Mark");
	}
	
	#endregion
	
	/// <summary>
	/// Both are set in Init. The talent and subjoin bonuses are added into speedAcc.
	/// </summary>
	private float armorSpeedDown;
	private float speedAcc;
	
	/// <summary>
	/// Standing targets. The lowercase fields below hold the current, possibly interpolated,
	/// values.
	/// </summary>
	private float BodyHeight = 1.7f;
	private float ViewHeight = 1.5236f;
	private float NameHeight = 1.8f;
	
	private float bodyHeight = 1.7f;
	private float viewHeight = 1.5236f;
	private float nameHeight = 1.8f;
	
	private Role _role;
	private int _side;
	
	/// <summary>
	/// Gender 0 gets slightly shorter body, eye and name heights.
	/// </summary>
	private void Traits() {
		bodyHeight = BodyHeight = (gender != 0 ? 1.7f : 1.65f);
		viewHeight = ViewHeight = (gender != 0 ? 1.5236f : 1.5125f);
		nameHeight = NameHeight = (gender != 0 ? 1.8f : 1.75f);
		TraitHeights();
	}
	
	/// <summary>
	/// Pushes the current heights to the controller, collider, look target, name card and ViewBody.
	/// </summary>
	private void TraitHeights() {
		ResizeController(bodyHeight);
		ResizeCapsuleCollider(bodyHeight);
		RepositionLook(viewHeight);
		RepositionName(nameHeight);
		if (ViewBody != null) {
			ViewBody.localPosition = new Vector3(0, viewHeight - LowTime, 0.2f);
		}
	}
	
	private Transform lookat;
	
	/// <summary>
	/// The camera moves through one full sine cycle that fades to zero over CrickTime. At weight
	/// 0.25 the offset is −0.05·0.75·1 = −0.0375. The eye height is restored when the time is up.
	/// </summary>
	private IEnumerator CrickCamera() {
		int index = ++crickIndex;
		crickElapse = 0f;
		while (alive && cricking && index == crickIndex) {
			if (crickElapse >= CrickTime) {
				RepositionLook(viewHeight);
				yield break;		
			} else {
				float weight = crickElapse / CrickTime;
				float offset = -CrickSwing * (1 - weight) * Mathf.Sin(Mathf.PI * 2f * weight);
				RepositionLook(viewHeight + offset);
			}			
			yield return 0;			
			crickElapse += Time.deltaTime;
		}
		if (index == crickIndex) {
			crickIndex = 0;
			crickElapse = CrickTime;
		}
		yield break;
	}

	#region RECEDE

	private int recedeIndex = 0;

	/// <summary>
	/// The knockback time and speed are scaled by the skill recede rate, and the speed falls off
	/// quadratically. At velocity 4 and time 0.5, the speed is 3 at 0.25 s. Only the newest
	/// knockback resets the state when it ends.
	/// </summary>
	private IEnumerator RecedeTask(float time, float velocity) {
		int index = ++recedeIndex;
		recedeElapse = 0f;
		velocity *= skillRecedeRate;
		recedeTime = time * skillRecedeRate;
		while (alive && index == recedeIndex  && recedeElapse < recedeTime) {
			float t = recedeElapse / recedeTime;
			recedeSpeed = velocity * (1f - t * t) * recedeDir;
			yield return 0;
			recedeElapse += Time.deltaTime;
		}
		if (index == recedeIndex) {
			ResetRecede();
		}
		yield break;
	}
	
	private void ResetRecede() {
		recedeTime = 0f;
		recedeElapse = 0f;
		recedeSpeed = Vector3.zero;
		recedeDir = Vector3.zero;
	}

	#endregion
	
	/// <summary>
	/// Restores skill defaults, including Gravity 10 and visibility, and clears the generation
	/// counters.
	/// </summary>
	private void ResetSkills() {
		skillRecedeRate = 1f;
		skillSpeedPlus = 0f;
		Gravity = 10f;
		rageIndex = 0;
		steelIndex = 0;
		fogIndex = 0;
		Invisible = false;
		skillInfo = null;
		Level.RemoveSkillEffect(trans, "Zombie_Recovery");
	}
}
