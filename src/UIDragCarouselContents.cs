/*
 * Passes press and drag events from this object to the linked carousel, but only while this
 * component is enabled and its object is active.
 */
using UnityEngine;

public class UIDragCarouselContents : MonoBehaviour
{
	public AbstractCarousel carousel;
    #region MonoBehaviour functions
	
    void OnPress (bool pressed)
	{
        if (enabled && NGUITools.GetActive(gameObject))
		{
            if (carousel != null) carousel.Press(pressed);
		}
	}
	
    void OnDrag (Vector2 delta)
	{
        if (enabled && NGUITools.GetActive(gameObject))
		{	
			if (carousel != null) carousel.Drag();
		}
	}
	#endregion
}
