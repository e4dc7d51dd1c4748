/*
 * List of Ranking rows that shows a dimmer while loading and calls Reset before each base render.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class RankingListMgr : ListComponent<Ranking>
{
    public void OnEnable()
    {
        showDimmerWhileLoading = true;
    }

    public override IEnumerator RenderTask()
    {
        Reset();

        yield return StartCoroutine(base.RenderTask());
    }
}
