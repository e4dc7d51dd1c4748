using System.Collections;
using UnityEngine;

/// <summary>
/// The social toolbar's friend window: the role's friends with whether each is online, kept as the
/// server syncs them, and what is done from it: adding a friend by name, answering the friend
/// requests, the blacklist, and for the friend selected his profile, a private talk or blacklisting
/// him (which ends the friendship).
/// </summary>
public class FriendWindow : Window
{
    public FriendListMgr list;
    public GameObject add;
    public GameObject requests;
    public GameObject blackList;
    public GameObject view;
    public GameObject talk;
    public GameObject addBlack;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(add).onClick += go => DialogMgr.Load("AddFriend");
        UIEventListener.Get(requests).onClick += go => DialogMgr.Load("FriendRequestList");
        UIEventListener.Get(blackList).onClick += go => DialogMgr.Load("BlackList");
        UIEventListener.Get(view).onClick += OnView;
        UIEventListener.Get(talk).onClick += OnTalk;
        UIEventListener.Get(addBlack).onClick += OnBlack;
    }

    public void OnEnable()
    {
        FriendManager.onFriendListChanged += OnFriendListChanged;
    }

    public override void OnDisable()
    {
        FriendManager.onFriendListChanged -= OnFriendListChanged;
        base.OnDisable();
    }

    protected override IEnumerator RenderTask()
    {
        list.Reset();
        list.SetDataSouce(FriendManager.getFriends());
        yield return StartCoroutine(list.RenderTask());
    }

    void OnFriendListChanged()
    {
        if (IsPrepared())
            StartCoroutine(Render());
    }

    void OnView(GameObject go)
    {
        if (list.selectedItem != null)
            ViewManager.View(list.selectedItem.data.roleid);
    }

    /// <summary>
    /// Opens the chat board on the friend channel, talking to the friend selected.
    /// </summary>
    void OnTalk(GameObject go)
    {
        if (list.selectedItem == null)
            return;
        TalkManager.TalkerId = list.selectedItem.data.roleid;
        ChatContainer.instance.Show(TalkChannel.Friend);
    }

    void OnBlack(GameObject go)
    {
        if (list.selectedItem != null)
            TalkManager.Black(list.selectedItem.data.roleid);
    }
}
