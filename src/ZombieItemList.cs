using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class ZombieItemList : ListComponent<Role>
{
    private bool rendering;

    /// <summary>
    /// Waits for any render already running, so two passes never interleave loads.
    /// </summary>
    public override IEnumerator RenderTask()
    {
        while (rendering) yield return null;
        rendering = true;
        loader.StopOthers();
        yield return StartCoroutine(base.RenderTask());
        rendering = false;
    }
}
