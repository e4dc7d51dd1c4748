/*
 * Only exposes an NGUIHTML field set in the editor, with no behaviour of its own.
 */
using UnityEngine;

public class SelfAnnounce : MonoBehaviour {
	public NGUIHTML selfKillInfo;
}
