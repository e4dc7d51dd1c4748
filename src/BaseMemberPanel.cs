/*
 * Shows one page of clan members at a time, sorted by a chosen key, with previous/next paging and
 * a button to view the selected member. Sort and paging buttons change rankType and curPage and
 * send a page request to SocietyManager. The panel redraws when SocietyManager reports a page that
 * matches its current page and sort, or when society or duty information changes. Each enable
 * resets the panel to sort 2 at page 0.
 */
using UnityEngine;
using com.syvanex.society;

public class BaseMemberPanel : ClanPanel
{
	public GameObject btnJob;
	public GameObject btnRank;
	public GameObject btnActivity;
	public GameObject btnJoinDate;
	public GameObject btnMedal;
	public GameObject btnRecent;
	
	public UIImageButton prev;
	public UIImageButton next;
	public UIButton check;
	public UILabel pageInfo;
	public ClanMemberList memberList;
	
	/// <summary>
	/// Sort key sent with every page request and compared with MemberRankType to accept replies; it
	/// is changed only through Sort.
	/// </summary>
	private int rankType;
	
	/// <summary>
	/// Zero-based page index, reset to 0 by every Sort.
	/// </summary>
	private int curPage;
	
	public BaseMemberPanel()
	{
		rankType = 2;
	}
	
	public virtual void Awake()
	{
		UIEventListener.Get(btnJob).onClick += OnJob;
		UIEventListener.Get(btnRank).onClick += OnRank;
		UIEventListener.Get(btnActivity).onClick += OnActivity;
		UIEventListener.Get(btnJoinDate).onClick += OnJoinDate;
		UIEventListener.Get(btnMedal).onClick += OnMedal;
		UIEventListener.Get(btnRecent).onClick += OnRecent;
		
		UIEventListener.Get(prev.gameObject).onClick += OnPrev;
		UIEventListener.Get(next.gameObject).onClick += OnNext;
		UIEventListener.Get(check.gameObject).onClick += OnCheck;
		
		memberList.onItemSelected += OnMemberSelected;
	}
	
	public virtual void OnEnable()
	{
		// The first page request goes out before the event handlers below are attached.
		Sort(2);
		
		SocietyManager.MemberPageChanged += OnPageChanged;
		SocietyManager.DutyChanged += OnInfoChanged;
		SocietyManager.onSocietyChanged += OnInfoChanged;
		SocietyManager.onKickout += OnInfoChanged;
	}
	
	public virtual void OnDisable()
	{
		SocietyManager.MemberPageChanged -= OnPageChanged;
		SocietyManager.DutyChanged -= OnInfoChanged;
		SocietyManager.onSocietyChanged -= OnInfoChanged;
		SocietyManager.onKickout -= OnInfoChanged;
	}
	
	/// <summary>
	/// Replies for another page or sort, such as a late answer to an earlier click, are ignored; a
	/// matching reply redraws and scrolls back to the top.
	/// </summary>
	private void OnPageChanged()
	{
		if (SocietyManager.MemberPageIndex == curPage &&
		    SocietyManager.MemberRankType == rankType)
			UpdatePage(true);
	}
	
	/// <summary>
	/// Redraws the cached page without a new request and keeps the scroll position.
	/// </summary>
	private void OnInfoChanged()
	{
		UpdatePage(false);
	}
	
	protected virtual void OnMemberSelected(BaseListItem<SocietyRoleInfo> item)
	{
		// View stays disabled when nothing is selected or when the local user is selected.
		check.isEnabled = item != null && !UserManager.isOwner(item.data.roleid);
	}
	
	private void OnJob(GameObject go)
	{
		Sort(2);
	}
	
	private void OnRank(GameObject go)
	{
		Sort(0);
	}
	
	private void OnActivity(GameObject go)
	{
		Sort(1);
	}
	
	private void OnJoinDate(GameObject go)
	{
		Sort(5);
	}
	
	private void OnMedal(GameObject go)
	{
		Sort(3);
	}
	
	private void OnRecent(GameObject go)
	{
		Sort(4);
	}
	
	private void OnPrev(GameObject go)
	{
		// No lower bound here; the button is disabled by UpdateTab at page 0.
		curPage--;
		RequestPage();
	}
	
	private void OnNext(GameObject go)
	{
		curPage++;
		RequestPage();
	}
	
	private void OnCheck(GameObject go)
	{
		if (memberList.selectedItem != null)
			ViewManager.View(memberList.selectedItem.data.roleid);
	}
	
	private void RequestPage()
	{
		// curPage is shown at once, but MemberPageTotal still holds the last reply's value until
		// the new page arrives.
		UpdateTab();
		SocietyManager.RequestPageMember(curPage, rankType);
	}
	
	private void UpdateTab()
	{
		prev.isEnabled = curPage > 0;
		// With a total of 3, next is enabled on pages 0 and 1 and disabled on page 2; page 0 is
		// labelled "1/3".
		next.isEnabled = SocietyManager.MemberPageTotal > 1 && curPage < (SocietyManager.MemberPageTotal - 1);
		pageInfo.text = string.Format("{0}/{1}", curPage+1, SocietyManager.MemberPageTotal);
	}
	
	private void UpdatePage(bool scrollHead)
	{
		UpdateTab();
		
		var page = SocietyManager.MemberPage;
		
		memberList.SetDataSouce(page);
		
		// The coroutine belongs to this panel, so rendering continues over later frames after this
		// method returns.
		StartCoroutine(memberList.RenderTask());
		
		if (scrollHead)
		{
			memberList.ScrollTo(0);
		}
	}
	
	private void Sort(int type)
	{
		rankType = type;
		curPage = 0;
		RequestPage();
	}
}
