/*
 * Acts as the main-screen window manager. After each scene load it picks follow-up windows and
 * dialogs from the battle quit mode, then runs the protocols queued through QueueMainUIProtocol.
 * It publishes itself through a static property so other code can toggle its toolbars. When the
 * windows are stored, it looks up the chat, header and navigation objects.
 */
using System.Collections.Generic;
using UnityEngine;
using xio;


public class MainUI : WindowMgr
{

	GameObject chatWindow;
	GameObject headbar;
	GameObject windowNav;
	UIButton chatBtn;

	public GameObject navigationMgr;
	public GameObject chat;


	/// <summary>
	/// Protocols wait here until the next OnLevelWasLoaded, which runs them in queue order and
	/// empties the queue.
	/// </summary>
	static readonly Queue<Protocol> mainUIProtocols = new Queue<Protocol>();

	public static void QueueMainUIProtocol(Protocol proc)
	{
		mainUIProtocols.Enqueue(proc);
	}



	public static MainUI mainUI { get; private set; }



	public void ShowBottomBar()
	{
		navigationMgr.SetActive(true);
		chat.SetActive(true);
	}
	public void HideBottomBar()
	{
		navigationMgr.SetActive(false);
		chat.SetActive(false);
	}



	public override void Awake()
	{
		base.Awake();

		var assetLoader = gameObject.AddComponent<AssetLoader>();
		assetLoader.ManageResource("Advertise");

		mainUI = this;
		BattleManager.Initialize();
	}



	public override void OnDestroy()
	{
		base.OnDestroy();
		mainUI = null;
	}



	public override void OnLevelWasLoaded(int level)
	{
		if (null != ThirdPartyDelegate.Instance)
			ThirdPartyDelegate.Instance.OnStartMainUI();

        // Quit mode 0 queues the reward dialog and counts a win or a loss, but only when a room
        // record exists. Modes 1 and 2 each open a specific window plus a dialog, mode -1 counts a
        // loss, and any other value does nothing.
        switch (BattleManager.QuitMode)
        {
            case 0:
            	if (null != CurrentRoom.instance.roomInfo)
            	{
            		DialogMgr.queueDialog("RewardDialog", false);
            		if (CurrentRoom.instance.isMyWin) ++UserPrompts.TodayWins;
                	else ++UserPrompts.TodayLoses;

					TimeLimit.TryNotice();
                }
                break;
            case 1:
                WindowMgr.LoadWindow("BotLevelWindow");
                DialogMgr.queueDialog("RewardRobotDialog", false);
                break;
            case 2:
                WindowMgr.LoadWindow("OfflineWindow");
                DialogMgr.queueDialog("ScoreDialog", false);
                break;
            case -1:
            	++UserPrompts.TodayLoses;
                break;
        }
        // Runs after the dialogs are queued and before the queued protocols, so the base handling
        // (unpausing the thread syncher, firing the scene reload event) happens first.
        base.OnLevelWasLoaded(level);

        while (mainUIProtocols.Count > 0)
        	mainUIProtocols.Dequeue().run();


        ThreadSyncher.DumpAll();
	}



	public void HideCurrentFullScreenWindow()
	{
		GoBack();
	}



	public void ShowTooBar(bool visible)
	{
		if (chatWindow != null)
		{
			chatWindow.SetActive(visible);
		}
		if (headbar != null)
		{
			headbar.SetActive(visible);
		}
		if (windowNav != null)
		{
			windowNav.SetActive(visible);
		}
	}

	public void SetToolbarEnableStates(bool state)
	{
		if (windowNav != null)
		{
			windowNav.GetComponent<NavigationMgr>().SetEnableState(state);
			// chatBtn is assigned in the same OnStoreWindow branch as windowNav, so a non-null
			// windowNav means it was looked up too.
			chatBtn.isEnabled = state;
		}
	}

	public void ShowInFullScreen(string winName)
	{
		WindowMgr.LoadWindow(winName);
	}


	protected override void OnStoreWindow()
	{
		var mainCamera = GameObject.Find("MainUI/Camera");
		if (null != mainCamera)
		{
			var objs = mainCamera.transform;
			chatWindow = objs.FindChild("Chat").gameObject;
			headbar = objs.FindChild("HeaderBar").gameObject;
			windowNav = objs.FindChild("WindowNavigation").gameObject;
			chatBtn = objs.Find("Chat/Button/Button").GetComponent<UIButton>();
		}
	}

}
