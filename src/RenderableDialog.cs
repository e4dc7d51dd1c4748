/*
 * Dialog that pauses ThreadSyncher while its RenderTask coroutine runs, and lifts only a pause it
 * set itself.
 */
using System.Collections;

/**
 * Render到当前角色的boby前的Dialog
 */
public abstract class RenderableDialog : Dialog
{
    /**
	* 因为NGUI的UIWidget的Color属性不是原子属性,Setter/Getter中被加入了Notify机制,需要通知NGUI自己进行更新.
	* 所以在Render到body,进行texture resize的时候,在跨线程的过程中会因为调用了UIWidget.SetDirty方法导致程序挂掉
	* 所以在GameThread.ProcessTextureResize中如果发现了存在着一个RenderingDialog
	* 则立即中断此次操作,并且重复Post到ThreadSyncher中,这很有可能导致loop永不停止.所以在这里增加了一个标志变量
	* 来控制这个问题	
	*/
	protected bool pauseThreadSyncher;
	
	protected IEnumerator Render()
	{
		// Records whether this dialog set the pause; if ThreadSyncher was already paused, resuming
		// it is left to whoever paused it.
		this.pauseThreadSyncher = !ThreadSyncher.Pause;
		if (this.pauseThreadSyncher)
		{
			ThreadSyncher.Pause = true;
		}
		
		yield return this.StartCoroutine(this.RenderTask());
		
		if (this.pauseThreadSyncher)
		{
			ThreadSyncher.Pause = this.pauseThreadSyncher = false;
		}
	}

	protected abstract IEnumerator RenderTask();

	public override void OnDisable ()
	{
		base.OnDisable ();
		// If the dialog is disabled before the render finishes, the pause this dialog set is
		// released here.
		if (this.pauseThreadSyncher)
		{
			ThreadSyncher.Pause = this.pauseThreadSyncher = false;
		}
	}
}
