/*
 * Lets the player pick a line. Render asks FightManager for line info, and onLineInfo, subscribed
 * only while the window is enabled, fills the list and clears IsRendering once the list has
 * rendered. Tapping an item checks rank limits before it stores the line and loads the lobby.
 */
using UnityEngine;
using System.Collections;

public class LineWindow : Window
{
	public UIImageButton enter;

	LineListMgr mLineListMgr;

	float lastRefreshTime;
	
	public override void Awake(){
		base.Awake();
		mLineListMgr = NGUITools.GetInChild<LineListMgr>(this.gameObject);
		mLineListMgr.onItemSelected += onItemTaped;
		UIEventListener.Get( enter.gameObject ).onClick += onRefresh;
	}

	public void OnEnable()
	{
		FightManager.onLineInfo += onLineInfo;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		FightManager.onLineInfo -= onLineInfo;
	}

	public override IEnumerator Render()
	{
		if (IsPrepared())
		{
			IsRendering = true;			
			FightManager.ShowLine( false );
		}

		yield break;
	}
	
	public void onItemTaped( BaseListItem<LineItemData> item ){
		if ( item.data.line < 1 && UserManager.GetRank() > 19 )
		{
			Callboard.Show( 162 , 19 );
			return;
		}

		if ( item.data.line == 1 && UserManager.GetRank() < 30 )
		{
			Callboard.Show( 599 ,30 );
			return;
		}

		FightManager.currentLine = item.data.line;
		WindowMgr.LoadWindow("LobbyWindow");
	}

	public void onRefresh( GameObject sender )
	{		
		var now = Time.time;
		// Taps within half a second of the last refresh are ignored; for example, a tap at 3.2s
		// after a refresh at 3.0s does nothing.
		if (now - lastRefreshTime < 0.5)
			return;
		
		lastRefreshTime = Time.time;
		
		FightManager.ShowLine( false );
	}

	void onLineInfo( LineItemData[] lines )
	{
		mLineListMgr.SetDataSouce( lines );	
		StartCoroutine( RenderLineList() );
	}

	IEnumerator RenderLineList()
	{		
		yield return StartCoroutine( mLineListMgr.RenderTask() );

		IsRendering = false;
	}
}
