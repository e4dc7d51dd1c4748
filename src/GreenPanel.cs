/*
 * Tutorial overlay for the battle screen, exposed as a static singleton that holds references to
 * the on-screen controls. In Awake, when AGreenGuider.IsUndone and a greenParts prefab is set, it
 * creates that prefab as a child; Show, Indicate and CloseTip forward to it and do nothing
 * otherwise. Encourage spawns the effect configured for a guide id under the panel, and
 * GetIndicateObj maps guide ids to the control to highlight.
 */
using UnityEngine;

public class GreenPanel : MonoBehaviour {
	public GameObject ammo;		//弹药箱
	public GameObject pose;		//蹲
	public GameObject jump;		//跳
	public GameObject weapon;	//武器
	public GameObject bullet;	//子弹箱
	public GameObject rocker;	//摇杆
	public GameObject trigger;	//鼠标射击
	public GameObject greenParts;
	private GreenParts parts;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; a second panel overwrites it, and destroying either
	/// one nulls it.
	/// </summary>
	public static GreenPanel Instance { get; private set; }

	protected void Awake() {
		Instance = this;
		if (AGreenGuider.IsUndone && greenParts != null) {
			// The local transform is reset so the parts sit at the panel's origin with unit scale,
			// whatever the prefab's saved transform.
			parts = ((GameObject)Instantiate(greenParts)).GetComponent<GreenParts>();
			parts.transform.parent = this.transform;
			parts.transform.localPosition = Vector3.zero;
			parts.transform.localRotation = Quaternion.identity;
			parts.transform.localScale = Vector3.one;
		}
	}

	protected void OnDestroy() {
		Instance = null;
	}

	public void Show(int guideid) {
		if (parts != null) {
			parts.Show(guideid);
		}
	}

	public void Indicate(GameObject go, string content) {
		if (parts != null) {
			parts.Indicate(go, content);
		}
	}

	public void CloseTip() {
		if (parts != null) {
			parts.CloseTip();
		}
	}

	public void Encourage(int guideid) {
		com.syvanex.data.GameGuide config = GuideConfigs.Instance.GetGuide(guideid);
		// Nothing is spawned without a config or with an empty effect name. The background is
		// shown only when the parts exist.
		if (config != null && !string.IsNullOrEmpty(config.effect)) {
			GameObject pro = ACache.GetPrototype(config.effect);
			GameObject instance = (GameObject)Instantiate(pro, transform.position + Vector3.back, Quaternion.identity);
			Transform tf = instance.transform;
			tf.parent = this.transform;
			tf.localPosition = Vector3.back;
			tf.localRotation = Quaternion.identity;
			if (parts != null)
				parts.ShowBG();
		}
	}

	///<summary>
	///选择要提示的目标对象
	///</summary>
	public GameObject GetIndicateObj(int guideid) {
		// Ids 3, 5 and 14 share the trigger, and 8 and 9 share pose; unlisted ids such as 11 or 13
		// return null.
		switch (guideid) {
		case 3:
		case 5:
		case 14:
			return trigger;
		case 4:
			return rocker;
		case 7:
			return ammo;
		case 6:
			return weapon;
		case 8:
		case 9:
			return pose;
		case 10:
			return jump;
		case 12:
			return bullet;
		default:
			return null;
		}
	}
}
