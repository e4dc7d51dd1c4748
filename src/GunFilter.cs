/*
 * Weapon buttons for the shop filter. Seven buttons refilter the shop by a model code and keep the
 * window's current currency code through ModelFilter.FilterType. Focus restores the highlight from
 * window.FilterModel when the control is enabled, with 0 selecting the "all" button. An unknown
 * code returns false so that FilterControl.OnEnable clears every highlight.
 */
using UnityEngine;

public class GunFilter : ModelFilter
{
    public GameObject pistol;
    public GameObject shotgun;
    public GameObject submachine;
    public GameObject rifle;
    public GameObject machine;
    public GameObject snipe;
    public GameObject rocket;

    public override void Awake()
    {
        base.Awake();
        // Each button is wired only when assigned, so a missing button simply never filters.
        AddClickListener(pistol, OnPistorl);
        AddClickListener(shotgun, OnShotgun);
        AddClickListener(submachine, OnSubmachine);
        AddClickListener(rifle, OnRifle);
        AddClickListener(machine, OnMachine);
        AddClickListener(snipe, OnSnipe);
        AddClickListener(rocket, OnRocket);
    }

    protected override bool Focus()
    {
        switch (window.FilterModel)
        {
            case 11:
                SetPressedState(pistol);
                break;
            case 12:
                SetPressedState(shotgun);
                break;
            case 13:
                SetPressedState(submachine);
                break;
            case 14:
                SetPressedState(rifle);
                break;
            case 15:
                SetPressedState(machine);
                break;
            case 16:
                SetPressedState(snipe);
                break;
            // Rocket uses code 40 rather than 17, so the codes are not one contiguous range. Codes
            // 11 to 16 cover the other six buttons.
            case 40:
                SetPressedState(rocket);
                break;
            case 0:
                SetPressedState(all);
                break;
            default:
                return false;
        }
        return base.Focus();
    }

    private void OnPistorl(GameObject go)
    {
        FilterType(go, 11);
    }

    private void OnShotgun(GameObject go)
    {
        FilterType(go, 12);
    }

    private void OnSubmachine(GameObject go)
    {
        FilterType(go, 13);
    }

    private void OnRifle(GameObject go)
    {
        FilterType(go, 14);
    }

    private void OnMachine(GameObject go)
    {
        FilterType(go, 15);
    }

    private void OnSnipe(GameObject go)
    {
        FilterType(go, 16);
    }

    private void OnRocket(GameObject go)
    {
        FilterType(go, 40);
    }
}
