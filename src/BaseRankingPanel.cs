using System;
using UnityEngine;

/// <summary>
/// A leaderboard tab of RankingWindow. The global list is paged by the server, one request per
/// page; the friends list comes whole and is paged here, 50 rows a page.
/// </summary>
public abstract class BaseRankingPanel : MonoBehaviour
{
    const int FriendPageSize = 50;

    public RankingListMgr list;
    public UIButton prev;
    public UIButton next;
    public UILabel pageInfo;
    public GameObject friendOnly;
    public GameObject mine;
    public GameObject share;

    protected bool isFriendOnly;
    protected bool requesting;
    protected int curPage;
    protected int totalPage;
    /// <summary>
    /// The player's own position and the global page holding it; 0 or less is unranked.
    /// </summary>
    protected int myRank;
    protected int myPage;

    Ranking[] friendRankings;

    protected abstract void RequestRank();

    protected abstract string getShareStr(int rank);

    public virtual void Awake()
    {
        UIEventListener.Get(prev.gameObject).onClick += OnPrev;
        UIEventListener.Get(next.gameObject).onClick += OnNext;
        UIEventListener.Get(friendOnly).onClick += OnFriendOnly;
        UIEventListener.Get(mine).onClick += OnMine;
        UIEventListener.Get(share).onClick += OnShare;
        list.onItemSelected += OnRankingSelected;
    }

    /// <summary>
    /// Sent when the tab is shown: starts again from the first page.
    /// </summary>
    public virtual void OnShow()
    {
        curPage = 0;
        totalPage = 0;
        myRank = 0;
        myPage = 0;
        friendRankings = null;
        UpdatePageState();
        RequestRank();
    }

    public virtual void OnDisable()
    {
        requesting = false;
    }

    /// <summary>
    /// Shows the rows of a reply: a whole server page, or in friends mode the current local page
    /// of the whole list.
    /// </summary>
    protected void FillData(Ranking[] rankings, int pages)
    {
        totalPage = pages;
        if (isFriendOnly)
        {
            friendRankings = rankings;
            ShowFriendPage();
        }
        else
        {
            Show(rankings);
        }
    }

    void ShowFriendPage()
    {
        int start = curPage * FriendPageSize;
        int count = Math.Max(0, Math.Min(FriendPageSize, friendRankings.Length - start));
        Ranking[] page = new Ranking[count];
        Array.Copy(friendRankings, start, page, 0, count);
        Show(page);
    }

    void Show(Ranking[] rankings)
    {
        list.StopCoroutines();
        list.SetDataSouce(rankings);
        list.StartCoroutine(list.RenderTask());
        UpdatePageState();
    }

    void UpdatePageState()
    {
        prev.isEnabled = curPage > 0;
        next.isEnabled = curPage < totalPage - 1;
        pageInfo.text = string.Format("{0}/{1}", totalPage > 0 ? curPage + 1 : 0, totalPage);
    }

    void GoPage(int page)
    {
        curPage = page;
        if (isFriendOnly && friendRankings != null)
            ShowFriendPage();
        else
            RequestRank();
    }

    void OnPrev(GameObject sender)
    {
        if (requesting || curPage <= 0)
            return;
        GoPage(curPage - 1);
    }

    void OnNext(GameObject sender)
    {
        if (requesting || curPage >= totalPage - 1)
            return;
        GoPage(curPage + 1);
    }

    void OnFriendOnly(GameObject sender)
    {
        isFriendOnly = !isFriendOnly;
        friendRankings = null;
        curPage = 0;
        RequestRank();
    }

    /// <summary>
    /// Jumps to the global page holding the player's own row.
    /// </summary>
    void OnMine(GameObject sender)
    {
        if (requesting || myRank <= 0)
            return;
        isFriendOnly = false;
        GoPage(myPage);
    }

    /// <summary>
    /// A role's entry opens its profile.
    /// </summary>
    void OnRankingSelected(BaseListItem<Ranking> item)
    {
        ViewManager.View(item.data.roleid);
    }

    void OnShare(GameObject sender)
    {
        if (myRank > 0)
            ThirdPartyDelegate.Instance.ShareScreen(getShareStr(myRank));
    }
}
