/*
 * Goods buttons for the shop filter. The ammo, subjoin and extra buttons refilter by model codes
 * 23, 24 and 99 and keep the current currency code. Focus highlights the button that matches the
 * saved model code, with 0 meaning "all". An unknown code returns false so that OnEnable clears
 * every highlight.
 */
using UnityEngine;

public class GoodsFilter : ModelFilter
{
    public GameObject ammo;
    public GameObject subjoin;
    public GameObject extra;

    public override void Awake()
    {
        base.Awake();
        AddClickListener(ammo, OnAmmo);
        AddClickListener(subjoin, OnSubjoin);
        AddClickListener(extra, OnExtra);
    }

    protected override bool Focus()
    {
        switch (window.FilterModel)
        {
            case 23:
                SetPressedState(ammo);
                break;
            case 24:
                SetPressedState(subjoin);
                break;
            case 99:
                SetPressedState(extra);
                break;
            case 0:
                SetPressedState(all);
                break;
            default:
                return false;
        }
        return base.Focus();
    }

    private void OnAmmo(GameObject go)
    {
        FilterType(go, 23);
    }

    private void OnSubjoin(GameObject go)
    {
        FilterType(go, 24);
    }

    private void OnExtra(GameObject go)
    {
        FilterType(go, 99);
    }
}
