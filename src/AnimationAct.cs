using System.Collections;
using UnityEngine;

/// <summary>
/// Plays a warrior's animations on the legacy Animation beside it. On the user's first-person
/// weapon the clips are the weapon's own ("TakeIn", "Fire", "Reload1" ...), with "Idle" looping
/// under them. On a third-person body the same actions play the body's clip for the kind of
/// weapon held (Warrior.ActType: 0 secondary, 1 knife, 2 main gun, 3 grenade), e.g. "Fire_2", on
/// the upper body over the movement loop ("Idle_2", "Walk_2", "Run_2", or "CrouchIdle_2" ...
/// while crouched); pitch bends the spine toward the aim.
/// </summary>
public class AnimationAct : MonoBehaviour
{
	private const int MoveLayer = 0;
	private const int ActionLayer = 1;
	private const float MaxPitch = 60f;

	/// <summary>
	/// Aim pitch in degrees, positive looking down, as Euler x.
	/// </summary>
	[HideInInspector]
	public float pitch;

	public float Pitch
	{
		get { return pitch; }
		set { pitch = Mathf.Clamp(value, -MaxPitch, MaxPitch); }
	}

	private Warrior player;
	private bool fps;
	private bool crouched;
	private string move = "Idle";
	private int moveIndex;
	private Transform spine;
	private Quaternion spinePose;

	public void Awake()
	{
		player = GetComponent<Warrior>();
		fps = player == null;
		spine = transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
		if (spine != null)
		{
			spinePose = spine.localRotation;
		}
	}

	/// <summary>
	/// The warrior whose weapon this is; a first-person weapon starts on its idle loop.
	/// </summary>
	public void SetPlayer(Warrior warrior)
	{
		player = warrior;
		if (fps)
		{
			Idle();
		}
	}

	/// <summary>
	/// Puts back the spine pose saved before the last bend, so the bend does not add up.
	/// </summary>
	public void Update()
	{
		if (spine != null)
		{
			spine.localRotation = spinePose;
		}
	}

	public void LateUpdate()
	{
		if (spine != null)
		{
			spinePose = spine.localRotation;
			spine.Rotate(transform.right, pitch, Space.World);
		}
	}

	private string Clip(string name, int kind = -1)
	{
		if (fps)
		{
			return name;
		}
		return name + "_" + (kind >= 0 ? kind : (player != null ? player.ActType : 1));
	}

	private AnimationState Play(string clip, float time, WrapMode mode, int layer)
	{
		Animation anim = animation;
		AnimationState state = anim == null ? null : anim[clip];
		if (state == null)
		{
			return null;
		}
		if (layer == ActionLayer && !fps && spine != null && state.layer != ActionLayer)
		{
			state.AddMixingTransform(spine, true);
		}
		state.layer = layer;
		state.wrapMode = mode;
		// A positive time stretches the clip to last that long: a 2 s clip in 0.5 s plays at 4.
		state.speed = time > 0f ? state.length / time : 1f;
		// A loop already running goes on; anything else starts over.
		if (mode != WrapMode.Loop || !anim.IsPlaying(clip))
		{
			anim.Stop(clip);
			anim.CrossFade(clip);
		}
		return state;
	}

	private void PlayAction(string name, float time, WrapMode mode)
	{
		Play(Clip(name), time, mode, ActionLayer);
	}

	private void PlayMove(int kind = -1)
	{
		++moveIndex;
		Play(Clip((crouched ? "Crouch" : string.Empty) + move, kind), -1f, WrapMode.Loop, MoveLayer);
	}

	/// <summary>
	/// Plays a pose change once, then goes on with the movement loop unless a newer one began.
	/// </summary>
	private IEnumerator PlayThenMove(string name)
	{
		int index = ++moveIndex;
		AnimationState state = Play(Clip(name), -1f, WrapMode.Once, MoveLayer);
		if (state != null)
		{
			yield return new WaitForSeconds(state.length);
		}
		if (index == moveIndex)
		{
			PlayMove();
		}
	}

	#region Movement

	public void EnterIdle()
	{
		move = "Idle";
		PlayMove();
	}

	public void EnterWalk()
	{
		move = "Walk";
		PlayMove();
	}

	public void EnterRun()
	{
		move = "Run";
		PlayMove();
	}

	public void JumpUp()
	{
		++moveIndex;
		Play(Clip("JumpUp"), -1f, WrapMode.ClampForever, MoveLayer);
	}

	public void JumpDown()
	{
		++moveIndex;
		Play(Clip("JumpDown"), -1f, WrapMode.ClampForever, MoveLayer);
	}

	/// <summary>
	/// Ends the jump clips; the caller goes on with a movement loop.
	/// </summary>
	public void JumpFinish()
	{
		Animation anim = animation;
		if (anim != null)
		{
			anim.Stop(Clip("JumpUp"));
			anim.Stop(Clip("JumpDown"));
		}
	}

	#endregion

	#region Weapon

	public void TakeIn(float time = -1f)
	{
		PlayAction("TakeIn", time, WrapMode.Once);
	}

	/// <summary>
	/// Fire 1 is the clip "Fire", higher numbers its variants "Fire2" ...
	/// </summary>
	public void Fire(int index = 1, float time = -1f)
	{
		PlayAction(index > 1 ? "Fire" + index : "Fire", time, WrapMode.Once);
	}

	/// <summary>
	/// A throw held on its last frame (ClampForever) until the next action.
	/// </summary>
	public void Fire(WrapMode mode, float time)
	{
		PlayAction("Fire", time, mode);
	}

	public void Reload(float time)
	{
		PlayAction("Reload", time, WrapMode.Once);
	}

	/// <summary>
	/// The reload of a gun variant, e.g. suffix "03" plays "Reload03".
	/// </summary>
	public void Reload(string suffix, float time)
	{
		PlayAction("Reload" + suffix, time, WrapMode.Once);
	}

	public void PlayAction(string name, float time = -1f, bool loop = false)
	{
		PlayAction(name, time, loop ? WrapMode.Loop : WrapMode.Once);
	}

	/// <summary>
	/// Brings a throwable up ready ("Wait") and holds it there.
	/// </summary>
	public void Prepare(float time)
	{
		PlayAction("Wait", time, WrapMode.ClampForever);
	}

	public void Skill(float time)
	{
		PlayAction("Skill", time, WrapMode.Once);
	}

	/// <summary>
	/// Ends the weapon action playing; a first-person weapon goes back to its idle loop.
	/// </summary>
	public void Idle()
	{
		Animation anim = animation;
		if (anim == null)
		{
			return;
		}
		foreach (AnimationState state in anim)
		{
			if (state.layer == ActionLayer)
			{
				anim.Stop(state.name);
			}
		}
		if (fps)
		{
			Play("Idle", -1f, WrapMode.Loop, MoveLayer);
		}
	}

	/// <summary>
	/// Length of a clip in seconds at normal speed, 0 when the model has none.
	/// </summary>
	public float GetDuration(string name)
	{
		Animation anim = animation;
		AnimationState state = anim == null ? null : anim[Clip(name)];
		return state == null ? 0f : state.length;
	}

	#endregion

	#region Hit and pose

	public void Hit()
	{
		PlayAction("Hit", -1f, WrapMode.Once);
	}

	/// <summary>
	/// A zombie thrown back from a hit in front (BR) or from behind (FL).
	/// </summary>
	public void HitBR()
	{
		PlayAction("HitBR", -1f, WrapMode.Once);
	}

	public void HitFL()
	{
		PlayAction("HitFL", -1f, WrapMode.Once);
	}

	/// <summary>
	/// Movement goes on standing, with the clips of the weapon kind given (-1: the one held).
	/// </summary>
	public void CrouchUp(int kind)
	{
		crouched = false;
		PlayMove(kind);
	}

	public void CrouchDown(int kind)
	{
		crouched = true;
		PlayMove(kind);
	}

	/// <summary>
	/// The whole stand-up of a model on show, before its idle loop.
	/// </summary>
	public void PlayCrouchUp()
	{
		crouched = false;
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(PlayThenMove("CrouchUp"));
		}
	}

	public void PlayCrouchDown()
	{
		crouched = true;
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(PlayThenMove("CrouchDown"));
		}
	}

	/// <summary>
	/// Stops every clip; the body counts as standing again.
	/// </summary>
	public void Stop()
	{
		StopAllCoroutines();
		crouched = false;
		if (animation != null)
		{
			animation.Stop();
		}
	}

	#endregion
}
