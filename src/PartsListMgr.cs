using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Part list whose reposition only hands off to the grid.
/// </summary>
public class PartsListMgr : ListComponent<KeyValuePair<int, bool>>
{
    public override void Repostion(bool isFirstRender = true)
    {
        grid.Reposition();
    }
}
