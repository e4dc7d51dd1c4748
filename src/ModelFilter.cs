/*
 * Filter controls for item model types. A click changes only the model code and keeps the window's
 * current currency code, and code 0 means all models.
 */
using UnityEngine;

public class ModelFilter : FilterControl
{
    protected override void OnAll(GameObject go)
    {
        FilterType(go, window.FilterCurrency, 0);
    }

    protected override bool Focus()
    {
        return true;
    }

    protected void FilterType(GameObject go, int type)
    {
        FilterType(go, window.FilterCurrency, type);
    }
}
