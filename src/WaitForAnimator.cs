using System.Collections;
using UnityEngine;

/// <summary>
/// A window's decoration that starts only once the window's open animation ended: then
/// PerformLatency runs.
/// </summary>
public abstract class WaitForAnimator : MonoBehaviour
{
    public abstract void PerformLatency();

    public IEnumerator Start()
    {
        Window window = NGUITools.FindInParents<Window>(gameObject);
        while (window != null && window.animating)
            yield return null;
        PerformLatency();
    }
}
