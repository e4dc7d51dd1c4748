using UnityEngine;

/// <summary>
/// Keeps the feet of a third-person body in step with its real ground speed: the movement loop
/// playing runs faster or slower by the speed measured from frame to frame over the warrior's
/// walk, crouch-walk or run speed the clip is made for.
/// </summary>
public class Locomation : MonoBehaviour
{
	private const float MinRate = 0.5f;
	private const float MaxRate = 2f;

	private Warrior warrior;
	private Vector3 lastPosition;

	public void Awake()
	{
		warrior = GetComponent<Warrior>();
	}

	public void OnEnable()
	{
		Reset();
	}

	/// <summary>
	/// Measures from here on, so a respawn or a jump of position is not read as speed.
	/// </summary>
	public void Reset()
	{
		lastPosition = transform.position;
	}

	public void LateUpdate()
	{
		Vector3 position = transform.position;
		Vector3 moved = position - lastPosition;
		lastPosition = position;
		Animation anim = animation;
		if (anim == null || warrior == null || Time.deltaTime <= 0f)
		{
			return;
		}
		moved.y = 0f;
		float speed = moved.magnitude / Time.deltaTime;
		foreach (AnimationState state in anim)
		{
			if (!state.enabled || state.layer != 0 || state.wrapMode != WrapMode.Loop)
			{
				continue;
			}
			float made = state.name.StartsWith("CrouchWalk") ? warrior.VelocityCrouchWalk
				: state.name.StartsWith("Walk") ? warrior.VelocityWalk
				: state.name.StartsWith("Run") ? warrior.VelocityRun : 0f;
			if (made > 0f)
			{
				state.speed = Mathf.Clamp(speed / made, MinRate, MaxRate);
			}
		}
	}
}
