/*
 * Carousel that shows mItemCount entries with only two recycled item objects, sliding one out and
 * the other in on each swipe. Swipe works out the wrapped target index, flips curSolt and starts
 * two linear position tweens. When the appearing tween ends, TriggerActivePosition commits the
 * index through SetActivePosition, which raises onActivePosition so subscribers can fill the
 * views. SetItemCount must be called first, since positions are checked against it.
 */
using System;
using UnityEngine;

public class DynamicListCarousel : AbstractCarousel
{
	public float cellWidth;
	public float cellHeight;
	public bool hideInactive = true;
	int mItemCount = 0;
	
	public float duration = 0.5f;
	public GameObject[] items;
	/// <summary>
	/// Index, 0 or 1, into items of the object in view; the other object is the spare for the next
	/// slide.
	/// </summary>
	int curSolt = 0;
	public event Action<GameObject, GameObject, int> onActivePosition;
	
	/// <summary>
	/// -1 matches no valid position, so the first SetActivePosition call always goes through.
	/// </summary>
	int mCurrent = -1;
	int nextPosition = 0;
	public Indicator indicator;
	
	protected TweenPosition mDisappear;
	protected TweenPosition mAppear;

	public event Action<GameObject,int> onPreActivate;	//current data, next position

	public event Action<GameObject> onItemSelected;

	public bool isTweening
	{
		get{
			return mAppear != null;
		}
	}

	public void Start(){
		UIEventListener.Get(this.items[0]).onClick += this.SelectedItem;
		UIEventListener.Get(this.items[1]).onClick += this.SelectedItem;
		// Only the first item starts visible; the second appears when a swipe slides it in.
		this.items[1].SetActive(false);
	}

	public GameObject selectedItem
	{
		get{
			return this.items[this.curSolt];
		}
	}
	
	public void SetItemCount(int count)
	{
		mItemCount	= count;
		this.indicator.Render(mItemCount);
	}

	public int activeIndex
	{
		get
		{
			return this.mCurrent;
		}
	}
	
	/// <summary>
	/// Jumps running tweens to their end and removes them, then resets mCurrent so the next
	/// SetActivePosition fires even for the same index.
	/// </summary>
	public virtual void OnDisable ()
	{
		if (mAppear != null)
		{
			mAppear.Sample(1f, true);
			NGUITools.Destroy(mAppear);
			mAppear = null;
		}
		
		if (mDisappear != null)
		{
			mDisappear.Sample(1f, true);
			NGUITools.Destroy(mDisappear);
			mDisappear = null;
		}
		
		mCurrent = -1;
	}
	
	public void SetActivePosition(int position, bool triggerActiveEvent = true)
	{
		// Out-of-range or unchanged positions are ignored, so sending the current index again
		// fires no event.
		if (position > mItemCount - 1) return;
		if (position < 0) return;
		if (mCurrent == position) return;
		
		mCurrent = position;
		
		// The object not in curSolt is the off-screen one, and it is hidden before subscribers are
		// told.
		GameObject go = this.items[this.curSolt == 1 ? 0 : 1];
		
		if (go != null)
		{
			NGUITools.SetActive(go, false);
		}
		
		if (triggerActiveEvent && onActivePosition != null)
		{
			onActivePosition(go, this.items[this.curSolt], mCurrent);
			mDisappear = null;
		}
	}

	public GameObject current{
		get{
			return this.items[curSolt];
		}
	}
	
	protected override void OnSwipe (float swipeVelocity)
	{
		// Velocities below 0.1 count as no swipe; the sign picks the direction.
		if (Mathf.Abs(swipeVelocity) < 0.1f) return;
		Swipe (swipeVelocity > 0);
	}
	
	public void Swipe(bool next = true)
	{
		// No new swipe during a running slide, or with nothing to switch to.
		if (mAppear != null) return;
		if (mItemCount <= 1) return;

		int newPosition = mCurrent;
		
		if (this.arrangement == Arrangement.Vertical)
		{
			if (next)
			{
				newPosition++;
				if (newPosition == mItemCount)
				{
					newPosition = 0;	//warp-arround
				}
			}
			else
			{
				newPosition--;
				if (newPosition < 0)
				{
					newPosition = mItemCount - 1;	//warp-arround
				}
			}
		}else
		{
			// Horizontal reverses the direction, so next steps back. With 3 items at 0, next gives
			// -1, which wraps to 2.
			if (next)
			{
				newPosition--;
				if (newPosition < 0)
				{
					newPosition = mItemCount - 1;	//warp-arround
				}
			}
			else
			{
				newPosition++;
				if (newPosition == mItemCount)
				{
					newPosition = 0;	//warp-arround
				}
			}
		}

		// One cell along the axis, negated for next. With cellWidth 200, a horizontal next starts
		// the incoming item at x=-200 and sends the outgoing one to x=200.
		Vector3 v	= new Vector3(this.arrangement == Arrangement.Vertical ? 0f : cellWidth,
		                           this.arrangement == Arrangement.Vertical ? cellHeight : 0,
		                           0);
		v = !next ? v : -v;


		GameObject disappearing = this.items[this.curSolt];

		this.curSolt	= this.curSolt == 1 ? 0 : 1;

		GameObject appearing	= this.items[this.curSolt];
		appearing.transform.localPosition = v;
		appearing.gameObject.SetActive(true);

		// Kept so TriggerActivePosition can commit it after the tween.
		nextPosition	= newPosition;
		
		mDisappear	= TweenPosition.Begin(disappearing.gameObject, duration, -v);
		mDisappear.method = UITweener.Method.Linear;
		
		mAppear = TweenPosition.Begin(appearing.gameObject, duration, Vector3.zero);
		mAppear.method = UITweener.Method.Linear;

		// mAppear stays set until this runs, which blocks further swipes.
		mAppear.onFinished += TriggerActivePosition;

		// Hands over the incoming object and its target index before the slide ends, so its
		// content can be filled in advance.
		if (onPreActivate != null)
		{
			onPreActivate(this.items[this.curSolt], newPosition);
		}
	}

	void TriggerActivePosition (UITweener position)
	{
		SetActivePosition(nextPosition);
		UIEventListener UIListener = GetComponent<UIEventListener>();
		if (UIListener != null) UIListener.OnClick ();

		// Clearing mAppear ends isTweening and lets the next Swipe through.
		NGUITools.Destroy(mAppear);
		mAppear = null;

	}

	void SelectedItem(GameObject sender){
		if (this.onItemSelected != null)
		{
			this.onItemSelected(sender);
		}
	}
}
