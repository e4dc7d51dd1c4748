/*
 * Lists blocked players. Start binds the list to FriendManager's blacklist, renders it and
 * subscribes to changes. Later enables run Render, whose RenderTask reloads the data and
 * subscribes again. OnDisable unsubscribes, so change events update the list only while the dialog
 * is shown.
 */
using System.Collections;
using com.syvanex.fight;
public class BlackList : RenderableDialog
{
    public BlackListMgr listMgr;
    
    private bool started;
    public void Start()
    {
        started = true;
        listMgr.SetDataSouce(FriendManager.getBlacks());
        StartCoroutine(listMgr.RenderTask());
        FriendManager.onBlackListChanged += onDataChanged;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Before Start has run, the first enable skips rendering because Start does the initial
        // render itself.
        if (!started)
            return;
        
        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        listMgr.SetDataSouce(FriendManager.getBlacks());
        yield return StartCoroutine(listMgr.RenderTask());
        FriendManager.onBlackListChanged += onDataChanged;
    }

    private IEnumerator AddItem(FriendStatus frienInfo)
    {
        // paused is true only when the syncher was not already paused. Only then does this
        // coroutine pause it, and it resumes it afterwards only if pauseThreadSyncher is still
        // true.
        bool paused = !ThreadSyncher.Pause;
        if (paused)
            ThreadSyncher.Pause = pauseThreadSyncher = true;
        yield return StartCoroutine(listMgr.AddChild(frienInfo));

        if (paused && pauseThreadSyncher)
            ThreadSyncher.Pause = pauseThreadSyncher = false;
    }

    private void onDataChanged(FriendStatus frienInfo,bool isAdd)
    {
        if (isAdd)
            StartCoroutine(AddItem(frienInfo));
        else
            listMgr.Remove(frienInfo);
    }

    //解除屏蔽//
    public void onRelieve() 
    {
        BaseListItem<FriendStatus> item = listMgr.selectedItem;
        // With no selected row, unblocking does nothing.
        if (item == null) return;
        FriendManager.Relieve(item.data.roleid);
    }

    public override void OnDisable()
    {
	    base.OnDisable();
        FriendManager.onBlackListChanged -= onDataChanged;
    }
}
