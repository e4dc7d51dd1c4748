/*
 * Screen-layout editor for on-screen controls. Awake maps each assigned control object to an
 * LTitle, and LayoutAll applies LLayout to every entry. Close reapplies the layout, hides the
 * board and reinitializes the virtual controls; Reset deletes all saved layouts and redraws the
 * board.
 */
using System.Collections.Generic;
using UnityEngine;

public class LayoutBoard : MonoBehaviour
{
    public LBoard board;
    public GameObject close;
    public GameObject reset;
    public GameObject Rocker;
    public GameObject Trigger;
    public GameObject Pose;
    public GameObject Jump;
	public GameObject Weapon;
	public GameObject Reload;
	public GameObject Bullet;
	public GameObject Intro;
    public GameObject Pick;
    public GameObject Sight;
    public GameObject Telescope;
    public GameObject Grenade;
    public GameObject Flash;
	public GameObject Switch;
	public GameObject Jump2;
    public GameObject Skill;
    /// <summary>
    /// Keyed by GameObject, so registering the same object twice keeps the last title; unassigned
    /// fields are skipped by Append.
    /// </summary>
    readonly Dictionary<GameObject, LTitle> elements = new Dictionary<GameObject, LTitle>();

    public static LayoutBoard Instance
    {
        get;
        private set;
    }

    public void Awake()
    {
        Instance = this;
        UIEventListener.Get(close).onClick += OnCloseClicked;
        UIEventListener.Get(reset).onClick += OnResetClicked;
        Append(Rocker, LTitle.Rocker);
        Append(Trigger, LTitle.Trigger);
        Append(Pose, LTitle.Pose);
        Append(Jump, LTitle.Jump);
		Append(Weapon, LTitle.Weapon);
		Append(Reload, LTitle.Reload);
		Append(Bullet, LTitle.Bullet);
		Append(Intro, LTitle.Intro);
        Append(Pick, LTitle.Pick);
        Append(Sight, LTitle.Sight);
        Append(Telescope, LTitle.Telescope);
        Append(Grenade, LTitle.Grenade);
        Append(Flash, LTitle.Flash);
		Append(Switch, LTitle.Switch);
		Append(Jump2, LTitle.Jump2);
        // Skill is registered under LTitle.Switch, so it is laid out with the same title as
        // Switch.
        Append(Skill, LTitle.Switch);
    }

    public void Start()
    {
        // Runs after Awake has filled elements, so every registered control gets its layout once
        // at startup.
        LayoutAll();
    }

    public void Show(bool visible)
    {
        board.gameObject.SetActive(visible);
    }

    private void Append(GameObject go, LTitle title)
    {
        if (go != null)
            elements[go] = title;
    }

    private void OnCloseClicked(GameObject go)
    {
        // Layouts are applied before the virtual controls are reinitialized, and the trigger panel
        // is restored only if one exists.
        LayoutAll();
        Show(false);
        VirtualPanel.Init();
        LeftVirtualTouch.Init();
        if (TriggerPanel.Instance != null)
            TriggerPanel.Instance.Restore();
    }

    private void OnResetClicked(GameObject go)
    {
        // Saved layouts are deleted first so that board.Layout and LayoutAll use the defaults.
        LLayout.DeleteAll();
        board.Layout();
        board.CloseCurrent();
        LayoutAll();
    }

    public void LayoutAll()
    {
        foreach (var item in elements)
        {
            LLayout.Layout(item.Key.transform, item.Value);
        }
    }
}
