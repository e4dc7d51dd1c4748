/*
 * Grenade buttons for the shop filter. The grenade, flash and smoke buttons refilter by model
 * codes 41, 42 and 43 and keep the current currency code. Focus highlights the button that matches
 * the saved model code, with 0 meaning "all". An unknown code returns false so that OnEnable
 * clears every highlight.
 */
using UnityEngine;

public class GrenadeFilter : ModelFilter
{
    public GameObject grenade;
    public GameObject flash;
    public GameObject smoke;

    public override void Awake()
    {
        base.Awake();
        AddClickListener(grenade, OnGrenade);
        AddClickListener(flash, OnFlash);
        AddClickListener(smoke, OnSmoke);
    }

    protected override bool Focus()
    {
        switch (window.FilterModel)
        {
            case 41:
                SetPressedState(grenade);
                break;
            case 42:
                SetPressedState(flash);
                break;
            case 43:
                SetPressedState(smoke);
                break;
            case 0:
                SetPressedState(all);
                break;
            default:
                return false;
        }
        return base.Focus();
    }

    private void OnGrenade(GameObject go)
    {
        FilterType(go, 41);
    }

    private void OnFlash(GameObject go)
    {
        FilterType(go, 42);
    }

    private void OnSmoke(GameObject go)
    {
        FilterType(go, 43);
    }
}
