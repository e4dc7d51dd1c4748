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

    public override void OnDisable()
    {
        base.OnDisable();
        // Coroutines stop when the window is deactivated, so a render cut short must not keep the flag set.
        rendering = false;
    }
}
