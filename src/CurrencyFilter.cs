/*
 * Currency buttons for the shop filter. The all, gem, honor and gold buttons map to currency codes
 * 0, 1, 2 and 3. Each click refilters and keeps window.FilterModel as it is.
 */
using UnityEngine;

public class CurrencyFilter : FilterControl
{
    public GameObject gem;
    public GameObject gold;
    public GameObject honor;

    public override void Awake()
    {
        base.Awake();
        AddClickListener(gem, OnGem);
        AddClickListener(gold, OnGold);
        AddClickListener(honor, OnHonor);
    }

    /// <summary>
    /// Code 2 selects the honor button and 3 the gold button. The shared filter code treats 2 as
    /// blood-gem items and 3 as virtual items. Any other code returns false, so every highlight is
    /// cleared.
    /// </summary>
    protected override bool Focus()
    {
        switch (window.FilterCurrency)
        {
            case 0:
                SetPressedState(all);
                break;
            case 1:
                SetPressedState(gem);
                break;
            case 2:
                SetPressedState(honor);
                break;
            case 3:
                SetPressedState(gold);
                break;
            default:
                return false;
        }
        return true;
    }

    protected override void OnAll(GameObject go)
    {
        FilterType(go, 0, window.FilterModel);
    }

    protected void OnGem(GameObject go)
    {
        FilterType(go, 1, window.FilterModel);
    }

    protected void OnHonor(GameObject go)
    {
        FilterType(go, 2, window.FilterModel);
    }

    protected void OnGold(GameObject go)
    {
        FilterType(go, 3, window.FilterModel);
    }
}
