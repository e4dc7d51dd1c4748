/*
 * Carousel that, when disabled, jumps any running appear and disappear tweens to their end state
 * and then destroys them.
 */
using UnityEngine;

public class AdvertiseCarousel : DynamicListCarousel
{
    public override void OnDisable()
    {
        if (mAppear != null) { mAppear.Sample(1f, true); NGUITools.Destroy(mAppear); mAppear = null; }
        if (mDisappear != null) { mDisappear.Sample(1f, true); NGUITools.Destroy(mDisappear); mDisappear = null; }
    }
}
