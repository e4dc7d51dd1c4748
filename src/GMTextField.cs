/*
 * Immediate-mode debug panel that is redrawn on every OnGUI call: one row changes the hero's
 * weapon to a typed id, and another plays a named effect through one of two routes.
 */
using UnityEngine;

public class GMTextField : MonoBehaviour {

	private string weaponid = string.Empty;
	private string roleid = string.Empty;
	private string effectName = string.Empty;
	
	private bool is_fps_effect = true;
	public static bool isOpened = false;
		
    public void OnGUI() {
		// Saved so the caller's background colour is put back once both rows are drawn.
		Color cache = GUI.backgroundColor;
		float top = 60f;
		
		// 武器切换
		GUI.backgroundColor = Color.white;
		GUI.Box(new Rect(20, top, 60, 25), "Weapon");
		weaponid = GUI.TextField(new Rect(80, top, 100, 25), weaponid);
		int uid;
		if(GUI.Button(new Rect(180, top, 60, 25), "Change")) {
			// Text that is empty or not a number is ignored, and the weapon stays unchanged.
			if(int.TryParse(weaponid, out uid)) {
				ClientManager.ChangeWeapon(client.DataPool.HeroID, uid, -1, -1, -1);
			}
		}

		// 播放特效
		top = 120f;
		GUI.Box(new Rect(20, top, 60, 25), "Effect:");
		is_fps_effect = GUI.Toggle(new Rect(80, top, 60, 25), is_fps_effect, "FP特效");
		effectName = GUI.TextField(new Rect(140, top, 140, 25), effectName);
		if(GUI.Button(new Rect(280, top, 60, 25), "Play")) {
			// The toggle picks the route: when checked, ACacheEffects is used; when unchecked, the
			// effect is attached to this object's transform through Level.
			if(is_fps_effect) {
				ACacheEffects.Add(effectName, 5f);
			}
			else {
				Level.AddSkillEffect(transform, effectName, 5f);
			}
		}
		GUI.backgroundColor = cache;
	}
}
