/*
 * List item for a task, keyed by an IntWraper. The speed-up button loads the TaskSpeed dialog,
 * passes it this item's data cast to int, and renders it. Render draws synchronously through
 * ForceRender and returns no coroutine, and the sealed RenderTask yields nothing.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
public class TaskListItem :BaseListItem<IntWraper>{
	public UISprite completeIcon;
	public UISprite icon;
	public UILabel mastery;
	public UILabel taskName;
	public UISlider process;
    public UIImageButton speedUp;
    public UISprite background;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(speedUp.gameObject).onClick += SpeedUp;
    }

    void SpeedUp(GameObject sender)
    {
        var dialog=(SpeedUpTask)DialogMgr.Load("TaskSpeed");
        dialog.setDataSource((int)data);
        dialog.Render();
    }
    float getSliderValue(float v)
	{
		// Maps 0..1 onto 0.208..1; 0.5 gives 0.604.
		return v*0.792f+0.208f;
	}
	public override Coroutine Render (MonoBehaviour coMgr)
	{
		ForceRender();
		return null;
	}
	
	protected override sealed IEnumerator RenderTask ()
	{
        yield break;
	}
}
