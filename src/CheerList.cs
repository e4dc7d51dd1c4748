/*
 * Shows the praise list, following the same pattern as BlackList. Start does the first render and
 * subscribes, later enables re-render through RenderTask, change events add or remove rows, and
 * OnDisable unsubscribes.
 */
using System.Collections;
using com.syvanex.fight;
public class CheerList : RenderableDialog
{
    CheerListMgr list;

    private bool started;
    public void Start()
    {        
        started = true;

        list.SetDataSouce(FriendManager.getPraises());
        StartCoroutine(list.RenderTask());
        FriendManager.onPraiseListChanged += onDataChanged;
    }
    
    public override void Awake()
    {
        base.Awake();
        // The list is found among the children in Awake, which runs before Start and OnEnable use
        // it.
        list = GetComponentInChildren<CheerListMgr>();        
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (!started)
            return;

        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        list.SetDataSouce(FriendManager.getPraises());
        yield return StartCoroutine(list.RenderTask());

        FriendManager.onPraiseListChanged += onDataChanged;
    }

    public void onDataChanged(PraiseData praiseData,bool isAdded) 
    {
        // Additions render as a coroutine, while removals take effect immediately.
        if (isAdded)
            StartCoroutine(list.AddChild(praiseData));
        else 
            list.Remove(praiseData);
    }

    public override void OnDisable()
    {
	    base.OnDisable();
        FriendManager.onPraiseListChanged -= onDataChanged;
    }
}
