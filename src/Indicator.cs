/*
 * Base class for carousel position indicators. Render resets, lets the subclass draw count slots,
 * then marks the carousel's active index, or 0 when it is negative. The onActivePosition
 * subscription keeps that mark in step while the component is enabled.
 */
using UnityEngine;
public abstract class Indicator:MonoBehaviour {
	public DynamicListCarousel carousel;
	protected abstract void RenderTask(int count);
	public abstract void setCurrentIndicator(int position);
	protected virtual void Reset(){}
	public void Render(int count) {
		Reset ();
		RenderTask (count);
		setCurrentIndicator(carousel.activeIndex>=0?carousel.activeIndex:0);
	}
	public void OnEnable(){
		carousel.onActivePosition+=onActivePosition;
	}
	public void OnDisable(){
		if(carousel!=null)
			carousel.onActivePosition-=onActivePosition;
	}
	void onActivePosition(GameObject previous,GameObject selectedItem,int position){
		setCurrentIndicator (position);
	}
}
