/*
 * Armor buttons for the shop filter. The head, body, foot and extra buttons refilter by model
 * codes 35, 36, 37 and 38 and keep the window's current currency code. On enable, Focus highlights
 * the button that matches window.FilterModel, with 0 meaning the "all" button. Any other code
 * returns false, which makes FilterControl.OnEnable clear every highlight.
 */
using UnityEngine;

public class ArmorFilter : ModelFilter
{
    public GameObject head;
    public GameObject body;
    public GameObject foot;
    public GameObject extra;

    public override void Awake()
    {
        base.Awake();
        AddClickListener(head, OnHead);
        AddClickListener(body, OnBody);
        AddClickListener(foot, OnFoot);
        AddClickListener(extra, OnExtra);
    }

    protected override bool Focus()
    {
        switch (window.FilterModel)
        {
            case 35:
                SetPressedState(head);
                break;
            case 36:
                SetPressedState(body);
                break;
            case 37:
                SetPressedState(foot);
                break;
            case 38:
                SetPressedState(extra);
                break;
            case 0:
                SetPressedState(all);
                break;
            default:
                return false;
        }
        // ModelFilter.Focus returns true, so any matched code reports success.
        return base.Focus();
    }

    private void OnHead(GameObject go)
    {
        FilterType(go, 35);
    }

    private void OnBody(GameObject go)
    {
        FilterType(go, 36);
    }

    private void OnFoot(GameObject go)
    {
        FilterType(go, 37);
    }

    private void OnExtra(GameObject go)
    {
        FilterType(go, 38);
    }
}
