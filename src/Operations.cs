/*
 * Drives the in-battle operation buttons. Awake finds every UIImageButton child, matches each by
 * GameObject name against the constants, wires press or click handlers that forward to
 * GameUIFacade, and maps most of them by name for showing and hiding. Refresh runs on each enable
 * and, with RefreshGrenades, sets button visibility from mode, zombie state, options and guide
 * progress. SetPick and dropid track which drop the pick button offers and own one pick effect,
 * which PickGun or a Pick press consumes.
 */
using UnityEngine;

using System.Collections.Generic;

public class Operations : MonoBehaviour
{
	public const string Pose    = "Pose";
	public const string Pick    = "Pick";
	public const string Jump    = "Jump";
	public const string Sight   = "Sight";
	public const string CloseSight   = "CloseSight";
	public const string Grenade = "Grenade";
	public const string Flash = "Flash";
	public const string Switch  = "Switch";   

	public const string Jump2 = "Jump2";

	/// <summary>
	/// Filled in Awake with every found button except Pose and Jump, so Show, HideAll and IsVisible
	/// never touch those two.
	/// </summary>
	private readonly Dictionary<string, GameObject> operations = new Dictionary<string, GameObject>();
	
	private UIImageButton poseButton;
	public GameObject pickEffect;
	public SketchGrid itemSketch;
	
	public static Operations Instance{ get; private set; }

	//特效偏移
	public Vector3 effectOffset = new Vector3(-84, 0, -1);
	
	private UIImageButton pickButton;
	private GameObject pickedEffect;
	/// <summary>
	/// Id of the source whose drop the pick button offers; -1 means none.
	/// </summary>
	private int dropid = -1;

	public void Awake()
	{
		Instance = this;
		UIImageButton[] buttons = gameObject.GetComponentsInChildren<UIImageButton>(true);
		foreach (UIImageButton button in buttons)
		{
			GameObject go = button.gameObject;
			string name = go.name;
			if (name.Equals(Pose))
			{
				 poseButton = button;
			}
			else if (name.Equals(Pick))
			{
				pickButton = button;
				UIEventListener.Get(go).onPress += onPick;
				operations[name] = (button).gameObject;
			}
			else if (name.Equals(Jump))
			{
				UIEventListener.Get(go).onPress += onJump;
			}
			else
			{
				operations[name] = (button).gameObject;
				switch (name) {
				case Sight:
					UIEventListener.Get(go).onClick += onSight;
					break;
				case CloseSight:
					UIEventListener.Get(go).onClick += onCloseSight;
					break;
				case Switch:
					UIEventListener.Get(go).onPress += OnSwitch;
					break;
				case Jump2:
					UIEventListener.Get(go).onPress += OnJump2;
					break;
				}
			}
		}
	}

	public void OnEnable()
	{
		Refresh();
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void Show(string oper, bool visible)
	{
		if (operations.ContainsKey(oper))
		{
			NGUITools.SetActive(operations[oper], visible);
		}
	}

	public void HideAll()
	{
		foreach (GameObject go in operations.Values)
		{
			NGUITools.SetActive(go, false);
		}
		this.SetPick(false);
	}

	public void SetCrouch(bool enable)
	{
		if (poseButton != null)
		{
			poseButton.isPressed = enable;
		}
	}
	
	public void SetPick(bool visible, int sourceid = -1, int itemid = -1)
	{
		// A hide only applies when it names no source (-1) or the one shown. For example, with
		// dropid 7, SetPick(false, 9) leaves button and effect in place, while SetPick(false, 7)
		// clears both.
		bool unchanged = sourceid == -1 || dropid == sourceid;
		
		if (visible)
        {
            NGUITools.SetActive(operations[Pick], true);
		}
		else if (unchanged)
		{
            NGUITools.SetActive(operations[Pick], false);
		}
		
        if (visible)
        {
        	dropid = sourceid;
            // The effect is created once, parented to the pick button at effectOffset; later
            // visible calls only update dropid and the item sketch.
            if (pickedEffect == null)
            {
                pickedEffect = (GameObject)Instantiate(pickEffect, pickButton.transform.position, pickButton.transform.rotation);
                pickedEffect.transform.parent = pickButton.transform;
                pickedEffect.transform.localPosition = effectOffset;
            }
            itemSketch.SetDetail(itemid, false, false);
        }
        else if (unchanged)
        {
        	dropid = -1;
            if (pickedEffect != null)
            {
                Destroy(pickedEffect);
                pickedEffect = null;
            }
        }
	}

	public bool PickGun()
	{
		// Acts only while a drop is offered; otherwise returns false and leaves the UI as it is.
		if(dropid != -1)
		{
			GameUIFacade.onPickWeapon(dropid);
			SetPick(false);
			return true;
		}

		return false;
	}
	
	private void onPick(GameObject sender, bool pressed)
    {
        if (pressed)
        {
			// Acts on press-down only, then hides the pick UI and resets dropid through
			// SetPick(false).
			GameUIFacade.onPickWeapon(dropid);
            SetPick(false);
        }
    }

    private void onJump(GameObject sender, bool pressed)
    {
        if (pressed)
        {
			GameUIFacade.onJump();
        }
    }

	private void onSight(GameObject sender)
	{
		GameUIFacade.onSight();
	}

	private void onCloseSight(GameObject sender)
    {
		GameUIFacade.onCloseSight();
	}

	private void OnSwitch(GameObject sender, bool pressed)
	{
		if (pressed)
		{
			GameUIFacade.OnPreWeapon();
		}
	}

	private void OnJump2(GameObject sender, bool pressed)
	{
		if(pressed)
		{
			GameUIFacade.onJump();
		}
	}

    public void Refresh()
    {
		// In RangeMode only the grenade buttons are hidden, and the Switch, Jump2, Sight and
		// grenade checks are skipped.
		if (Status.mode == "RangeMode")
		{
			operations[Grenade].SetActive(false);
			operations[Flash].SetActive(false);
			operations[Grenade].SetActive(false);
			return;
		}
		
		bool isZombie = client.DataPool.IsHeroZombie;
		// Switch shows only when the option is on, the guide is done and the hero is not a zombie.
		operations[Switch].SetActive(GameOptions.IsSwitch && AGreenGuider.IsDone && !isZombie);
		
		operations[Jump2].SetActive(GameOptions.IsJumpTwins);
		if(isZombie)
		{
			operations[Sight].SetActive(false);
		}

		this.RefreshGrenades();
    }

	public void RefreshGrenades()
	{
		// Without hero data yet, grenade buttons depend only on guide completion and options.
		client.data.PlayerData data = client.DataPool.HeroData;
		if (data != null)
		{
			// 僵尸禁用
			if(data.IsZombie)
			{
				operations[Grenade].SetActive(false);
				operations[Flash].SetActive(false);
				return;
			}

			// Equip slot 41 drives Grenade and 42 drives Flash. Each needs an item
			// Judger.IsGrenade accepts, at least one round in its clip, a finished guide and the
			// matching option. A grenade in slot 41 with 0 in clip hides Grenade.
			int gid = data.GetEquipID(41);
			bool has = AGreenGuider.IsDone && (gid != -1 && Judger.IsGrenade(gid) && data.GetAmmoInClip(41) > 0);
			operations[Grenade].SetActive(has && GameOptions.IsGrenade);

			gid = data.GetEquipID(42);
			has = AGreenGuider.IsDone && (gid != -1 && Judger.IsGrenade(gid) && data.GetAmmoInClip(42) > 0);
			operations[Flash].SetActive(has && GameOptions.IsFlash);

		}
		else
		{
			operations[Grenade].SetActive(AGreenGuider.IsDone && GameOptions.IsGrenade);
			operations[Flash].SetActive(AGreenGuider.IsDone && GameOptions.IsFlash);
		}
	}

	public bool IsVisible(string buttonName)
	{
		GameObject go;
		// False for unknown names, for Pose and Jump, which are never mapped, and for buttons
		// under an inactive parent.
		return this.operations.TryGetValue(buttonName, out go) && go.activeInHierarchy;
	}
}
