/*
 * Runs a step-by-step tutorial overlay whose steps are the entries of wizzards, read and written
 * as a progress number through UserManager. Trigger records a step, hooks tryTriggerNext onto the
 * step's click target (its widget, or the full background when it has none) and shows a text
 * board. For widget steps, IndicateWidget moves the widget under this panel and marks it with the
 * indicator or a border highlight. A matching click goes through tryTriggerNext, which returns the
 * borrowed widget with DetechCurrentWidget and follows nextId or ends the tutorial. showedWidget,
 * backupParent, backupUIPanel and backupWidgetZ hold what is needed to put the widget back, so
 * every new indication first detaches the previous one.
 */
using UnityEngine;
using System.Collections;
public class GreenHandWizzard : MonoBehaviour {

	public WizzardInfo[] wizzards;

	public GameObject indicator;
	public GameObject borderHighlight;

	public GameObject bigStudyBoard;
	public GameObject smallStudyBoard;

	public UILabel bigStudyMessage;
	public UILabel smallStudyMessage;

	public GameObject background;



    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no overlay exists; IsShow relies
    /// on that.
    /// </summary>
    public static GreenHandWizzard instance;
	private UIPanel uipanel;
	private GameObject showedWidget;
	private UIPanel backupUIPanel;
	private Transform backupParent;
	private float backupWidgetZ;
    /// <summary>
    /// Step most recently passed to Trigger; -1 lets any step through. It is reset to -1 when the
    /// upload fails so the same step can be tried again.
    /// </summary>
    private int lastTriggeredId = -1;

    /// <summary>
    /// True once progress has passed the last index of wizzards; with 10 entries, any progress of
    /// 10 or more counts as finished.
    /// </summary>
    protected  bool isFinished {
        get {
            int progress = UserManager.greenHandProgress;
            return progress >= wizzards.Length;
        }
    }

	public void Awake() {
		uipanel = this.GetComponent<UIPanel>();
		instance = this;

        UserManager.freshStatusChanged += onFreshStatusChanged;

        int progress = UserManager.greenHandProgress;
        // Progress 14, int.MaxValue or a negative value leaves the overlay inactive; 14 is the
        // value tryTriggerNext uploads when a step chain ends.
        if(progress == 14 || progress == 2147483647)
            NGUITools.SetActive(gameObject, false);
        else if(progress >= 0) {
            StartCoroutine(DelayTrigger(progress));
            AGreenGuider.Done();
        }else {
			NGUITools.SetActive(gameObject, false);
        }
	}

    /// <summary>
    /// Yields once before calling Trigger, so the first step is shown a frame after Awake rather
    /// than during it.
    /// </summary>
    IEnumerator DelayTrigger(int progress) {
        yield return 0;
        this.Trigger(progress);
    }
	
	private void onFreshStatusChanged(int progress)
    {
		Trigger(progress);
    }
	/// <summary>
	/// The event is static, so without unsubscribing it would keep calling into a destroyed
	/// component.
	/// </summary>
	public void OnDestroy(){
        UserManager.freshStatusChanged -= onFreshStatusChanged;
        instance = null;
	}

    /// <summary>
    /// The borrowed widget is restored before the overlay is deactivated, so it does not stay
    /// parented under an inactive object.
    /// </summary>
    public void Hide() {
        DetechCurrentWidget();
        NGUITools.SetActive(gameObject, false);
        indicator.SetActive(false);
        if (UserManager.isGreenHandFinished && UserManager.isGreenEquipCleared)
        {
            UserManager.CheckLevelUp();
        }
    }

	/// <summary>
	/// Undoes IndicateWidget: reparents to backupParent and restores the saved z. A single widget
	/// or every child widget (inactive ones included) gets ParentHasChanged for the new parent; a
	/// panel target only has its drag unpaused.
	/// </summary>
	private void DetechCurrentWidget() {
		if (showedWidget != null) {
			Transform showedTrans = showedWidget.transform;
			showedTrans.parent = backupParent;
            Vector3 offset = showedTrans.localPosition;
			offset.z = backupWidgetZ;
			showedTrans.localPosition = offset;
			UIWidget uiwidget = showedWidget.GetComponent<UIWidget>();
			if (uiwidget != null) {
				uiwidget.ParentHasChanged();
			} else {
				UIPanel panel = showedWidget.GetComponent<UIPanel>();
				if (panel == null) {
					foreach(UIWidget wid in showedTrans.GetComponentsInChildren<UIWidget>(true)) {
						wid.ParentHasChanged();
					}
				} else {
					UIDraggablePanel dragpanel = showedWidget.GetComponent<UIDraggablePanel>();
					if (dragpanel != null) {
						dragpanel.paused = false;
					}
				}
			}
			// Clearing the saved state makes a second call a no-op.
			showedWidget = null;
			backupParent = null;
			backupUIPanel = null;
		}
	}

	private void IndicateWidget(GameObject showedWidget, bool useIndicator, int index) {
		DetechCurrentWidget();
        // An inactive target hides the overlay and saves no state, so DetechCurrentWidget has
        // nothing to restore.
        if (!showedWidget.activeInHierarchy) {
			gameObject.SetActive(false);
			return;
        }
		gameObject.SetActive(true);
        this.showedWidget = showedWidget;
		Transform showedTrans = showedWidget.transform;
		// Z and parent must be saved before reparenting; DetechCurrentWidget puts both back.
		backupWidgetZ = showedTrans.localPosition.z;
		backupParent = showedTrans.parent;
		showedTrans.parent = transform;
        Vector3 offset = showedTrans.localPosition;
        offset.z = -1;
		showedTrans.localPosition = offset;
		// Stays true except for a panel target with a negative index, which is highlighted as a
		// whole.
		bool clippingNeeded = true;
		UIWidget widget = showedWidget.GetComponent<UIWidget>();
		if (widget != null) {
			backupUIPanel = widget.panel;
			backupUIPanel.RemoveWidget(widget);
			uipanel.AddWidget(widget);
		} else {
			UIPanel panel = showedWidget.GetComponent<UIPanel>();
			if (panel != null) {
				backupUIPanel = panel;
				// A non-negative index means a scroll list: the first child is taken as the grid,
				// an index past its child count falls back to child 0 (index 5 with 3 children
				// points at child 0), and the first UIButton inside that child becomes the point
				// to mark.
				if (index >= 0) {
					//it is a scrollview, find the child it specified
					Transform grid = showedTrans.GetChild(0);
					if (grid != null && grid.GetComponent<UIGrid>() != null) {
						//this is a grid need further calc
						showedTrans = grid.GetChild(index>=grid.childCount?0:index);
						if (showedTrans == null) {
							gameObject.SetActive(false);
							return;
						}
						UIButton button = showedTrans.GetComponentInChildren<UIButton>();
						if (button != null) {
							showedTrans = button.transform;
						}
					}
					// Dragging is paused while the list is marked; DetechCurrentWidget unpauses
					// it.
					UIDraggablePanel dragpanel = showedWidget.GetComponent<UIDraggablePanel>();
					if (dragpanel != null) {
						dragpanel.paused = true;
					}
				} else {
					clippingNeeded = false;
				}
			} else {
				// A plain object: each child widget is moved into this panel, and backupUIPanel
				// ends up as the panel of the last child that had one.
				UIWidget[] widgets = showedTrans.GetComponentsInChildren<UIWidget>();
				foreach (UIWidget wid in widgets) {
					backupUIPanel = wid.panel;
					if (backupUIPanel != null) {
						backupUIPanel.RemoveWidget(wid);
						uipanel.AddWidget(wid);
					}
				}
			}
		}

		if (useIndicator) {
			if (borderHighlight.activeSelf) {
				borderHighlight.SetActive(false);
			} 
			if(!indicator.activeSelf) {
				indicator.SetActive(true);
			}

			// Moves the indicator over 0.6 s to the target's position expressed in this
			// transform's local space.
			TweenPosition.Begin(indicator, 0.6f, transform.worldToLocalMatrix * showedTrans.position);
		} else {
			if(indicator.activeSelf) {
				indicator.SetActive(false);
			}
			if (!borderHighlight.activeSelf) {
				borderHighlight.SetActive(true);
			}

			Bounds relBounds;
			// For a whole clipped panel the box comes from the clip range shifted by the panel's
			// local position; clipRange (10, 20, 300, 200) at local position (0, 0) gives centre
			// (10, 20) and size 300 by 200.
			if (!clippingNeeded && backupUIPanel.clipping != UIDrawCall.Clipping.None) {
				relBounds = new Bounds(showedTrans.localPosition+new Vector3(backupUIPanel.clipRange.x, backupUIPanel.clipRange.y), new Vector3(backupUIPanel.clipRange.z, backupUIPanel.clipRange.w));
			} else {
				relBounds = NGUIMath.CalculateRelativeWidgetBounds(transform, showedTrans);
			}
			borderHighlight.transform.localPosition = relBounds.center;
			borderHighlight.transform.localScale = relBounds.size;
		}
	}
	
	public void Trigger(){
		int progress = UserManager.greenHandProgress;
		Trigger(progress);
	}
	
	public void Trigger(int step) {
        // Repeated calls for the same step do nothing, which also keeps onFreshStatusChanged from
        // showing a step twice.
        if (lastTriggeredId == step) {
            return;
        }
		
		lastTriggeredId = step;
		// The step is uploaded before anything is shown; on failure the whole overlay is hidden.
		if(!UserManager.UploadFreshStatus(step)){
			//error occurs when upload status
			lastTriggeredId = -1;
		    Hide();
			return;
		}
		// An out-of-range step has already been uploaded; only the text boards are hidden.
		if(step >= wizzards.Length || step < 0) {
            HideBlackBoard();
			return;
		}

		WizzardInfo wizzard = wizzards[step];
		if (wizzard.widget != null) {
			// This handler is removed again by tryTriggerNext once the step is passed.
			UIEventListener.Get(wizzard.widget).onClick += tryTriggerNext;
			// IndicateWidget hides the overlay for a target that is still inactive, so the
			// enclosing Window is shown first.
			if(!wizzard.widget.activeInHierarchy){
				Window containter = NGUITools.FindInParents<Window>(wizzard.widget);
				WindowMgr.Show(containter, true, true);
			}
			IndicateWidget(wizzard.widget, wizzard.useIndicator, wizzard.index);
		} else {
			// A step without a widget makes the whole background the click target and clears any
			// previous marking.
			UIEventListener.Get(background).onClick += tryTriggerNext;
			DetechCurrentWidget();
			if(indicator.activeSelf) {
				NGUITools.SetActive(indicator, false);
			}
			if(borderHighlight.activeSelf) {
				NGUITools.SetActive(borderHighlight, false);
			}
			gameObject.SetActive(true);
		}
		ShowBlackBoard(wizzard);
	}


	/// <summary>
	/// Steps without a widget use the big board and steps with one use the small board; the other
	/// board is hidden. The board is placed at the step's offset.
	/// </summary>
	private void ShowBlackBoard(WizzardInfo wizzard) {
		string message = TextPool.Get(wizzard.textId);
		if (wizzard.widget == null) {
			if (bigStudyBoard != null)
			{
				bigStudyBoard.transform.localPosition = wizzard.offset;
				bigStudyMessage.text = message;
				if ( !bigStudyBoard.activeInHierarchy){
					NGUITools.SetActive(bigStudyBoard, true);
				}
			}
			if (smallStudyBoard != null && smallStudyBoard.activeSelf) {
				NGUITools.SetActive(smallStudyBoard, false);
			}
		} else {
			if (smallStudyBoard != null)
			{
				smallStudyBoard.transform.localPosition = wizzard.offset;
				smallStudyMessage.text = message;
				if ( !smallStudyBoard.activeInHierarchy){
					NGUITools.SetActive(smallStudyBoard, true);
				}
				if (bigStudyBoard != null && bigStudyBoard.activeSelf) {
					NGUITools.SetActive(bigStudyBoard, false);
				}
			}
		}
        // The clip id is 9000 plus textId (textId 12 gives 9012); when a clip plays, background
        // music is lowered for its length plus 0.5 s.
        AudioClip aud=AudioTools.PlayAudio(9000+wizzard.textId);
        if(aud!=null&&MainUIBGMusic.Instance!=null)
         MainUIBGMusic.Instance.TurnDown(aud.length+0.5f);
	}

	/// <summary>
	/// Used as a window callback; a null sender skips the matchCurWidget check.
	/// </summary>
	private void tryTriggerNext() {
        tryTriggerNext(null);
	}

    private void HideBlackBoard() {
        if (smallStudyBoard != null && smallStudyBoard.activeSelf) {
            NGUITools.SetActive(smallStudyBoard, false);
        }
        if (bigStudyBoard != null && bigStudyBoard.activeSelf) {
            NGUITools.SetActive(bigStudyBoard, false);
        }
    }

	private void tryTriggerNext(GameObject sender) {
        // Clicks on anything other than the current step's target are ignored.
        if (sender != null && !matchCurWidget(sender)) {
            return;
        }
		int curProgress = UserManager.greenHandProgress;

		// The widget is returned before any waiting, so it sits under its own parent while a
		// window animates or renders.
		DetechCurrentWidget();
        // While a window animates or renders, the boards are hidden and this method subscribes
        // itself to run again when that finishes.
        if (WindowMgr.isAnimationPlaying)
        {
            HideBlackBoard();
            Window window = WindowMgr.current.GetComponent<Window>();
            window.onAnimationFinishedDelegate += tryTriggerNext;
            return;
        }
        if (WindowMgr.current != null && WindowMgr.current.IsRendering)
        {
            HideBlackBoard();
            WindowMgr.current.OnRenderFinished += tryTriggerNext;
            return;
        }
        
        // Indexes wizzards by the progress UserManager reports, so the handler removed is that of
        // the step last uploaded.
        WizzardInfo wiz = wizzards[curProgress];
        if (wiz.widget != null)
        {
            UIEventListener.Get(wiz.widget).onClick -= tryTriggerNext;
        }
        else
        {
            UIEventListener.Get(background).onClick -= tryTriggerNext;
        }

        // nextId -1 ends the chain: 14 is uploaded and the overlay hidden.
        if (wiz.nextId != -1) {
            Trigger(wiz.nextId);
		} else {
			UserManager.UploadFreshStatus(14);	//finished.
			Hide();			
		}
	}

    /// <summary>
    /// True when the tutorial is finished, or when curWidget is the expected target: the background
    /// for widget-less steps, any click for index -1, else the carousel's active index or the
    /// grid's last selected child. An index past the grid's child count matches child 0, mirroring
    /// IndicateWidget; index 5 with 3 children and child 0 selected returns true.
    /// </summary>
    public bool matchCurWidget(GameObject curWidget) {
        if (isFinished)
        {
            return true;
        }
        WizzardInfo expected = wizzards[UserManager.greenHandProgress];
        if (expected.widget == null)
            return curWidget == background;
        bool ret = expected.widget == curWidget;
        if (ret)
        {
            if (expected.index == -1)
            {
                return true;
            }
            var dynamicListCarousel = expected.widget.GetComponent<DynamicListCarousel>();
            if (dynamicListCarousel != null)
            {
                return dynamicListCarousel.activeIndex == expected.index;
            }

            UIPanel panel = expected.widget.GetComponent<UIPanel>();
            if (panel == null) return false;
            Transform grid = expected.widget.transform.GetChild(0);
            if (grid == null) return false;
            UIGrid uiGrid = grid.GetComponent<UIGrid>();
            if (uiGrid == null) return false;
            return uiGrid.lastSelectedChild == expected.index || uiGrid.transform.childCount <= expected.index && uiGrid.lastSelectedChild == 0;
        }
        return false;
    }
    public bool isShow() {
        return background.activeInHierarchy;
    }
    public static bool IsShow
    {
        get
        {
            return instance != null && instance.isShow();
        }
    }

    /// <summary>
    /// Returns false without triggering once finished; otherwise calls Trigger and returns true,
    /// even when Trigger returns early.
    /// </summary>
    public bool WillTrigger(int step) {
        if (isFinished) {
            return false;
        }
        Trigger(step);
        return true;
    }
}
