/*
 * Lets the player pick a map mode, a weapon restriction and a player count with toggle buttons.
 * Only one button per group is shown pressed at a time. Every click goes through SelectMode or
 * Selected, which first report the choice through SelectedMode or SelectedPlayerLimit and then
 * redraw the pressed state. UpdateSelectState lets the opener set the state from outside. Closing
 * clears both callbacks, so the opener must assign them again on each showing. Disabling
 * re-enables every button.
 */
using System;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.fight;

public class ModeSelectDialog: Dialog
{
    public UIImageButton two;
    public UIImageButton four;
    public UIImageButton six;
    public UIImageButton eight;

    public UIImageButton explosion;
    public UIImageButton elimination;

    public UIImageButton personal;
    public UIImageButton group;

    public UIImageButton dark;

    public UIImageButton grenade;
    public UIImageButton dagger;
    public UIImageButton gunshot;
    public UIImageButton snipe;
    public UIImageButton pistol;
    public UIImageButton biomestry;
    public UIImageButton terminator;


    public UIInput passInput;
    public GameObject passSwitch;
    public GameObject passOn;
    /// <summary>
    /// This is static, so the password toggle state is shared by all instances and outlives any one
    /// of them.
    /// </summary>
    public static bool Password;

    public UIButton close;

    /// <summary>
    /// Receives (mode, equipment restriction) on each mode or weapon click. OnClose sets it to
    /// null.
    /// </summary>
    public System.Action<int, int> SelectedMode;
    /// <summary>
    /// Receives the chosen player count (2, 4, 6 or 8). OnClose sets it to null.
    /// </summary>
    public System.Action<int> SelectedPlayerLimit;

	public ModeSelectDialog()
    {
	}

    /// <summary>
    /// Clears every mode and weapon toggle first, so at most one of them ends up pressed.
    /// </summary>
    void UpdateMode(int mode, int equipLimit)
    {
        pistol.isPressed = grenade.isPressed = dagger.isPressed = gunshot.isPressed = snipe.isPressed = false;
        dark.isPressed = explosion.isPressed = elimination.isPressed = personal.isPressed = group.isPressed = false;
		biomestry.isPressed = terminator.isPressed = false;

        // An equipLimit that matches one of these enum values presses that weapon button and
        // returns before the mode switch, so no mode button is pressed. Any other value falls
        // through to the mode.
        switch (equipLimit)
        {
			case (int)MapEquipType.EQUIP_TYPE_GRENADE:
            grenade.isPressed = true;
            return;
			case (int)MapEquipType.EQUIP_TYPE_DAGGER:
            dagger.isPressed = true;
            return;
			case (int)MapEquipType.EQUIP_TYPE_GUNSHOT:
            gunshot.isPressed = true;
            return;
			case (int)MapEquipType.EQUIP_TYPE_PISTOL:
            pistol.isPressed = true;
            return;
			case (int)MapEquipType.EQUIP_TYPE_SNIPER:
            snipe.isPressed = true;
            return;
        }

        // A mode without a case here leaves every mode button unpressed.
        switch(mode)
        {
			case (int)EnumMapType.EMT_ELIMINATION:
            elimination.isPressed = true;
            break;
			case (int)EnumMapType.EMT_EXPLODING:
            explosion.isPressed = true;
            break;
			case (int)EnumMapType.EMT_GATHER:
            personal.isPressed = true;
            break;
			case (int)EnumMapType.EMT_GROUP:
            group.isPressed = true;
            break;
			case (int)EnumMapType.EMT_BIOMACHANICAL:
			biomestry.isPressed = true;
			break;
			case (int)EnumMapType.EMT_TERMINATOR:
			terminator.isPressed = true;
			break;
			case (int)EnumMapType.EMT_DARK:
			dark.isPressed = true;
			break;
        }
    }

    /// <summary>
    /// A count other than 2, 4, 6 or 8 leaves all four count buttons up.
    /// </summary>
    void UpdateCountLimit(int count)
    {
        two.isPressed = four.isPressed = six.isPressed = eight.isPressed = false;
        switch(count)
        {
            case 2:
            two.isPressed = true;
            break;
            case 4:
            four.isPressed = true;
            break;
            case 6:
            six.isPressed = true;
            break;
            case 8:
            eight.isPressed = true;
            break;
        }
    }

    /// <summary>
    /// The count and the mode groups are redrawn independently of each other.
    /// </summary>
    public void UpdateSelectState(int mode, int equipLimit, int count)
    {
        UpdateCountLimit(count);
        UpdateMode(mode, equipLimit);
    }

	/// <summary>
	/// Mode and weapon buttons route through SelectMode; the count buttons route through Selected.
	/// </summary>
	public override void Awake()
    {
        UIEventListener.Get(explosion.gameObject).onClick += OnExplosion;
        UIEventListener.Get(elimination.gameObject).onClick += OnElimination;
        UIEventListener.Get(personal.gameObject).onClick += OnPersonal;
        UIEventListener.Get(group.gameObject).onClick += OnGroup;

        UIEventListener.Get(biomestry.gameObject).onClick += OnBiomestry;
        UIEventListener.Get(terminator.gameObject).onClick += OnTerminator;

        UIEventListener.Get(grenade.gameObject).onClick += OnGrenade;
        UIEventListener.Get(dagger.gameObject).onClick += OnDagger;
        UIEventListener.Get(gunshot.gameObject).onClick += OnGunshot;
        UIEventListener.Get(snipe.gameObject).onClick += OnSnipe;
        UIEventListener.Get(pistol.gameObject).onClick += OnPistol;

        UIEventListener.Get(dark.gameObject).onClick += OnDark;

        UIEventListener.Get(close.gameObject).onClick += OnClose;

        UIEventListener.Get(two.gameObject).onClick += OnTwo;
        UIEventListener.Get(four.gameObject).onClick += OnFour;
        UIEventListener.Get(six.gameObject).onClick += OnSix;
        UIEventListener.Get(eight.gameObject).onClick += OnEight;
    }

    void OnExplosion(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_EXPLODING, 0);
    }

    void OnElimination(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_ELIMINATION, 0);
    }

    void OnPersonal(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_GATHER, 0);
    }

    void OnGroup(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_GROUP, 0);
    }

    void OnBiomestry(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_BIOMACHANICAL, 0);
    }

	void OnTerminator(GameObject sender)
	{
		SelectMode((int)EnumMapType.EMT_TERMINATOR, 0);
	}

	/// <summary>
	/// Each weapon button reports EMT_GROUP with its own restriction code: grenade 3, dagger 1,
	/// pistol 2, sniper 4, gunshot 5.
	/// </summary>
	void OnGrenade(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_GROUP, 3);
    }

    void OnDagger(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_GROUP, 1);
    }

    void OnGunshot(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_GROUP, 5);
    }

    void OnSnipe(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_GROUP, 4);
    }

    void OnPistol(GameObject sender)
    {
		SelectMode((int)EnumMapType.EMT_GROUP, 2);
	}

	void OnDark(GameObject sender)
	{
		SelectMode((int)EnumMapType.EMT_DARK, 0);
	}

    /// <summary>
    /// The callback runs before the redraw. If a handler calls UpdateSelectState, its mode and
    /// weapon state is then overwritten by this choice.
    /// </summary>
    void SelectMode(int mode, int limit)
    {
        if (SelectedMode != null)
        {
            SelectedMode(mode, limit);
        }
        UpdateMode(mode, limit);
    }

    /// <summary>
    /// With both callbacks dropped, a reopened dialog reports nothing until the opener assigns them
    /// again.
    /// </summary>
    void OnClose(GameObject sender)
    {
        SelectedMode = null;
        SelectedPlayerLimit = null;
        DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

	/// <summary>
	/// Restores isEnabled on every button, undoing any disabling applied while the dialog was
	/// shown.
	/// </summary>
	public override void OnDisable()
	{
        base.OnDisable();
        pistol.isEnabled = grenade.isEnabled = dagger.isEnabled = gunshot.isEnabled = snipe.isEnabled = true;
        personal.isEnabled = explosion.isEnabled = elimination.isEnabled = group.isEnabled = true;
        terminator.isEnabled = biomestry.isEnabled = dark.isEnabled = true;
        two.isEnabled = four.isEnabled = six.isEnabled = eight.isEnabled = true;
	}

    void OnTwo(GameObject sender)
    {
        Selected(2);
    }

    void OnFour(GameObject sender)
    {
        Selected(4);
    }

    void OnSix(GameObject sender)
    {
        Selected(6);
    }

    void OnEight(GameObject sender)
    {
        Selected(8);
    }

    void Selected(int limits)
    {
        if (SelectedPlayerLimit != null)
        {
            SelectedPlayerLimit(limits);
        }
        UpdateCountLimit(limits);
    }

    /// <summary>
    /// When the password is currently on, turning it off first sends an empty password for the
    /// current room, then flips the toggle.
    /// </summary>
    void OnPassSwitch(GameObject go)
    {
        if (Password)
        {
            FightManager.EncryptRoom(CurrentRoom.instance.id, string.Empty);
        }
        PassSwitch(!Password);
    }

    /// <summary>
    /// Sets the static flag and enables the input's collider only when on. It always empties the
    /// text. Input and switch widgets are tinted white when on and grey when off.
    /// </summary>
    void PassSwitch(bool on)
    {
        Password = on;
        passInput.collider.enabled = on;
        passInput.text = string.Empty;
        passOn.SetActive(on);
        Color clr = on ? Color.white : Color.gray;
        UIWidget[] ws = passInput.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget w in ws)
        {
            w.color = clr;
        }
        ws = passSwitch.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget w in ws)
        {
            w.color = clr;
        }
    }
}
