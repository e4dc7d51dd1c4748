/*
 * Pages through the list of societies. Enabling the dialog requests page 0. When SocietyManager
 * raises onPageChanged, the dialog fills the list, scrolls it to the top, then copies the page
 * index and total from the reply to set the buttons and label. Page buttons request the
 * neighbouring page and do nothing while the list is refreshing.
 */
using System.Collections;
using UnityEngine;

public class CheckGuildListDlg : RenderableDialog
{
	private GuildListMgr list;
	
	public GameObject close;
	
	public UIButton prevPageBtn;
	public UIButton nextPageBtn;
	public UILabel pageInfo;
	
	/// <summary>
	/// Copies of the last rendered reply; pageIndex is also set to 0 on enable.
	/// </summary>
	private int pageIndex;
	private int totalPage;
	
	public CheckGuildListDlg()
	{
	}
	
	public override void Awake()
	{
		UIEventListener.Get(close).onClick += OnClose;
		UIEventListener.Get(prevPageBtn.gameObject).onClick += OnLastPage;
		UIEventListener.Get(nextPageBtn.gameObject).onClick += OnNextPage;
		list = GetComponentInChildren<GuildListMgr>();
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		
		SocietyManager.onPageChanged += render;
		SocietyManager.SocietyList(pageIndex = 0);
	}
	
	private void render()
	{
		// Nothing is drawn until a page has arrived.
		if (SocietyManager.SocietyPage == null) return;
		
		StartCoroutine(Render());
	}
	
	protected override IEnumerator RenderTask ()
	{
		list.SetDataSouce(SocietyManager.SocietyPage.societylist);
		
		yield return StartCoroutine(list.RenderTask());
		
		list.ScrollTo(0);
		
		// Page state changes only after rendering finishes, so clicks made before that use the
		// previous values.
		this.pageIndex = SocietyManager.SocietyPage.pageindex;
		this.totalPage = SocietyManager.SocietyPage.totalpage;
		
		if (prevPageBtn != null)
		{
			prevPageBtn.isEnabled = pageIndex > 0;
		}
		
		if (nextPageBtn != null)
		{
			// With pageIndex 1 and totalPage 3, 2 < 3 enables next; at pageIndex 2 it is disabled.
			nextPageBtn.isEnabled = pageIndex + 1 < totalPage;
		}
		
		if (pageInfo != null)
		{
			pageInfo.text = string.Format("{0}/{1}", pageIndex + 1, totalPage);
		}
	}
	
	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this, false);
	}
	
	private void OnLastPage(GameObject go)
	{
		// The refreshing check stops a new request while the list is still rendering.
		if (pageIndex > 0 && !list.refreshing)
			SocietyManager.SocietyList(pageIndex - 1);
	}
	
	private void OnNextPage(GameObject go)
	{
		if (pageIndex <= totalPage && !list.refreshing)
			SocietyManager.SocietyList(pageIndex + 1);
	}

	public override void OnDisable ()
	{
		base.OnDisable();
		
		// Once the dialog is hidden, replies no longer trigger a render.
		SocietyManager.onPageChanged -= render;
	}
}
