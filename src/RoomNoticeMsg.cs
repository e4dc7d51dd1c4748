/*
 * Fills one room-notice line and places it on the next of five rows. The text template depends on
 * talk and monthcard, and the VIP badge is set from viplevel. offset is static, so all lines share
 * the row cycle.
 */
using UnityEngine;

public class RoomNoticeMsg : MonoBehaviour {

	public VipLevel vip;
	public UILabel label;

	private static int offset = 32;

	public void Awake() {
		vip.vipLevel.transform.localScale = new Vector3(42, 20);
	}

	public void Rise(RoomNotice.Msg msg) {
		// Template choice: chat with monthcard 524, chat without 525, status with monthcard 545,
		// status without 555.
		int id = 555;
		if (msg.talk) {
			id = msg.monthcard > 0 ? 524 : 525;
		} else if (msg.monthcard > 0) {
			id = 545;
		}

		label.text = TextPool.Get(id, msg.name, msg.content);
		// The label is shifted right to 26 when a VIP badge shows, otherwise placed at -16.
		label.transform.localPosition = new Vector3(msg.viplevel > 0 ? 26 : -16, offset);

		vip.SetLevel(msg.viplevel, false, true);
		vip.transform.localPosition = new Vector3(0, offset);

		// Rows cycle 32, 0, -32, -64, -96; after -96 offset becomes -128, which resets it to 32.
		offset -= 32;
		if (offset < -96) {
			offset = 32;
		}
	}
}
