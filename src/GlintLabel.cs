/*
 * A guide label that bobs its background and text back and forth along one axis while it is
 * enabled. Set stores the side the label points from, and OnEnable then calls UpdateInfo to place,
 * scale and rotate both parts for that side and record their rest positions. It then starts
 * Glinting, which offsets both parts from those rest positions every frame. Disable resets the
 * counter, so the running coroutine's token no longer matches, the loop ends and the object
 * deactivates itself. Set must come before enabling for a new direction to take effect.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class GlintLabel : GuideLabel {
	private static readonly Vector3 VerBgOffset = new Vector3(0, 48, 0);
	private static readonly Vector3 VerBgScale = new Vector3(64, 96, 1);
	private static readonly Vector3 VerLabelOffset = new Vector3(0, 46, 0);

	private static readonly Vector3 HorBgOffset = new Vector3(-48, 0, 0);
	private static readonly Vector3 HorBgScale = new Vector3(96, 64, 1);
	private static readonly Vector3 HorLabelOffset = new Vector3(-54, -2, 0);

	private GlintDirection direction = GlintDirection.Down;
	private Vector3 bgPosition;
	private Vector3 labelPosition;

	protected override void OnEnable() {
		base.OnEnable();
		UpdateInfo();
		StartCoroutine(Glinting());
	}

	/// <summary>
	/// Token counter: each Glinting run keeps the value it incremented to and stops once the
	/// counter changes.
	/// </summary>
	int glintIndex = 0;
	public void Disable() {
		glintIndex = 0;
	}

	public void Set (GlintDirection dir) {
		direction = dir;
	}

	/// <summary>
	/// Opposite sides share one offset with its sign flipped, and the background is turned in 90
	/// degree steps (Down 90, Up 270, Right 180, Left 0).
	/// </summary>
	void UpdateInfo() {
		switch (direction) {
		case GlintDirection.Up:
			bgMsg.cachedTransform.localPosition = -VerBgOffset;
			bgMsg.cachedTransform.localScale = VerBgScale;
			bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 270;
			label.cachedTransform.localPosition = -VerLabelOffset + Vector3.back;
			break;
		case GlintDirection.Down:
			bgMsg.cachedTransform.localPosition = VerBgOffset;
			bgMsg.cachedTransform.localScale = VerBgScale;
			bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 90;
			label.cachedTransform.localPosition = VerLabelOffset + Vector3.back;
			break;
		case GlintDirection.Left:
			bgMsg.cachedTransform.localPosition = -HorBgOffset;
			bgMsg.cachedTransform.localScale = HorBgScale;
			bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 0;
			label.cachedTransform.localPosition = -HorLabelOffset + Vector3.back;
			break;
		case GlintDirection.Right:
			bgMsg.cachedTransform.localPosition = HorBgOffset;
			bgMsg.cachedTransform.localScale = HorBgScale;
			bgMsg.cachedTransform.localEulerAngles = Vector3.forward * 180;
			label.cachedTransform.localPosition = HorLabelOffset + Vector3.back;
			break;
		}
		// Rest positions are stored after placement so the animation always swings around the
		// chosen layout and does not drift.
		bgPosition = bgMsg.cachedTransform.localPosition;
		labelPosition = label.cachedTransform.localPosition;
	}

	float ppValue;
	IEnumerator Glinting() {
		int tp = ++glintIndex;
		float passed = 0;
		ppValue = 0;
		while (tp == glintIndex) {
			// PingPong over 0.5 divided by 0.5 runs 0 to 1 and back once per second, so run spans
			// -15 to +15 units: at 0.25s ppValue is 0.5 and the offset is 0, and at 0.5s it is
			// +15.
			ppValue = Mathf.PingPong(passed, 0.5f) / 0.5f;
			Vector3 run = (ppValue - 0.5f) * 2 * 15 * Direction;
			bgMsg.cachedTransform.localPosition = bgPosition + run;
			label.cachedTransform.localPosition = labelPosition + run;
			yield return 0;
			passed += Time.deltaTime;
		}
		// Reached only after Disable or another run changes the token.
		gameObject.SetActive(false);
	}

	Vector3 Direction {
		get {
			switch (direction) {
			case GlintDirection.Up:
			case GlintDirection.Down:
				return Vector3.up;
			case GlintDirection.Left:
			case GlintDirection.Right:
				return Vector3.right;
			}
			// An unmatched direction yields a zero vector, so the parts stay at rest.
			return Vector3.zero;
		}
	}
}
