/*
 * Drives the login screen through its stages: force update, resource download and extraction,
 * fetching the server list, choosing and entering a server, and the login queue. InitializeSystem
 * is passed in through Init and must be set before any server method runs; it owns the server
 * lists and the coroutines that these panels restart. The chosen server is kept as group and
 * currentServerIndex into initSystem.servers, and it is saved to PlayerPrefs so that a later
 * OnServerList can pick it again. The failure callbacks show failedGo and attach a matching retry
 * or quit handler to btnRetry.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoginUI : MonoBehaviour
{
	#region GameObject
	InitializeSystem initSystem;
	public GameObject infoGo;
	public UILabel infos;

	public GameObject failedGo;
	public UILabel failedInfo;
	public GameObject btnRetry;

	public GameObject progressGo;
	public UISlider progressBar;
	public UILabel operationLabel;
	public UILabel progressLabel;

	//enterGameGo
	public GameObject enterGameGo;
	public UILabel curServer;
	public UISprite serverStatus;
	public UILabel serverStatusLabel;
	public GameObject btnEnterGame;
	public GameObject btnQuit;

	public GameObject serverListGo;
	public ServerListMgr[] serverListMgr;

	public GameObject forceUpdateGo;
	public GameObject forceUpdateBtn;

	public GameObject waitingGo;
	public GameObject waitingCancel;
	public UILabel leftPlayers;

	public GameObject annoucePanelGo;
	public DraggableLabel dragableLabel;

	public GameObject annouceQuitGo;

	public GameObject serverMaintainsGo;
	public UILabel serverMaintainsInfo;
	public GameObject reselectServerGo;

	#endregion

	string downloadSite;
	/// <summary>
	/// Index into initSystem.servers[group] of the chosen server; -1 in either field means nothing
	/// is chosen yet.
	/// </summary>
	int currentServerIndex = -1;
	int group = -1;

	/// <summary>
	/// Shared with SimulatePersonDown: OnWaiting writes the latest queue figures and the time they
	/// arrived, and the coroutine compares syncWaitingTime to notice a new update. isWaiting keeps
	/// a second coroutine from starting.
	/// </summary>
	bool isWaiting = false;
	int curWaitingCount;
	int curPosition;
	int curPriornum = -1;

	float syncWaitingTime;

    public GameObject autoSelectServerDialog;
    public GameObject confirmAutoSelectServer;
    public GameObject cancelAutoSelectServer;
    public UILabel serverNameLbl;

	public void Awake()
	{
		// The auto-select buttons below are optional and are hooked only when assigned; the
		// GsServer handlers are removed again in OnDestroy.
		UIEventListener.Get(btnEnterGame).onClick += onEnterGame;
		UIEventListener.Get(btnQuit).onClick += OnQuit;                     //GroupServer CS
		UIEventListener.Get(enterGameGo).onClick += OnShowServers;          //GroupServer CS
		UIEventListener.Get(forceUpdateBtn).onClick += OnForceUpdate;
		UIEventListener.Get(annouceQuitGo).onClick += OnQuit;
		UIEventListener.Get(waitingCancel).onClick += OnWaitingCancel;
        UIEventListener.Get(reselectServerGo).onClick += onReselectServer;					//GroupServer CS

        if (confirmAutoSelectServer != null)
        {
            UIEventListener.Get(confirmAutoSelectServer).onClick += OnConfirmAutoSelectServer;	//GroupServer CS
        }
        if (cancelAutoSelectServer != null)
        {
            UIEventListener.Get(cancelAutoSelectServer).onClick += OnCancelAutoSelectServer; 	//GroupServer CS
        }

		for (int i = 0; i < serverListMgr.Length; i++) {
			serverListMgr [i].onItemSelected += OnServerSelected;         									//GroupServer CS
		}

		GsServer.Instance.ConnectionLost += OnConnectionLost;
		GsServer.Instance.LoginFailed += OnLoginFailed;
		GsServer.Instance.ServerFull += OnServerFull;
		GsServer.Instance.Fobiden += OnForbiden;
		GsServer.Instance.Waiting += OnWaiting;

	}

    private void OnConfirmAutoSelectServer(GameObject go)					//GroupServer CS
    {
        // Confirming uses the server that ShowAutoSelectServer has already stored in group and
        // currentServerIndex.
        autoSelectServerDialog.SetActive(false);
        serverListGo.SetActive(false);
        OnServerSelected();
    }

    private void OnCancelAutoSelectServer(GameObject go)					//GroupServer CS
    {
        autoSelectServerDialog.SetActive(false);
    }

	/// <summary>
	/// Counts the leading servers whose status is below High, draws one of them at random and, if
	/// the drawn one is Down, falls back to the first server in the group that is not Down. For
	/// statuses [1,0,2,1] the count is 2, so index 0 or 1 is drawn, and drawing 1 (Down) falls back
	/// to 0. A High first server shows nothing, and an all-Down group leaves the index at -1 with
	/// the dialog hidden.
	/// </summary>
	public void ShowAutoSelectServer(int group) //GroupServer CS           //GroupServer CS
	{
        this.group = group;
		int index = 0;
		for (; index < initSystem.servers[group].Length && initSystem.servers[group][index].status < 2; index++);
		if (index == 0) {
			return;
		}
        currentServerIndex = UnityEngine.Random.Range(0, index);
		if (initSystem.servers[group][currentServerIndex].status == ServerData.Down) {
			currentServerIndex = -1;
			for (int i = 0; i < initSystem.servers[group].Length; i++) {
				if (initSystem.servers[group] [i].status == ServerData.Down) {
					continue;
				}
				currentServerIndex = i;
				break;
			}
		}
		if (currentServerIndex >= 0) {
			serverNameLbl.text = initSystem.servers[group][currentServerIndex].serverName;
			autoSelectServerDialog.SetActive (true);
		}
	}

	void onReselectServer(GameObject go)		//GroupServer CS
	{
		serverMaintainsGo.SetActive(false);
		OnShowServers(null);
	}

	public void OnDestroy()
	{
		// Removes each handler this object put on the GsServer singleton and clears the Updater
		// callbacks set in EnterResourceUpdate, so neither keeps calling into this destroyed
		// component.
		GsServer.Instance.LoginFailed -= OnLoginFailed;
		GsServer.Instance.ServerFull -= OnServerFull;
		GsServer.Instance.Fobiden -= OnForbiden;
		GsServer.Instance.ConnectionLost -= OnConnectionLost;
		GsServer.Instance.Waiting -= OnWaiting;

		var updater = Updater.Instance;
		if (updater != null) {
			updater.startUpdateResource = null;
			updater.downloadProgress = null;
			updater.extractProgress = null;
			updater.finished = null;
		}
	}

	void OnServerFull()
	{
		infoGo.SetActive (false);
		failedGo.SetActive (true);
		failedInfo.text = TextPool.Get (2001);
		UIEventListener.Get (btnRetry).onClick += RetryConnectGs;
	}

	void OnForbiden(string reason, int leftTime)
	{
		infoGo.SetActive (false);
		failedGo.SetActive (true);
		failedInfo.text = TextPool.Get (2002, CalendarUtil.timeToString (leftTime), reason);
		UIEventListener.Get (btnRetry).onClick += OnQuit;
	}

	void OnLoginFailed(ConnectionServer.FailedType type, int code)
	{

		// A failure panel already on screen keeps its message, and no second retry handler is
		// added.
		if (failedGo.activeInHierarchy)
		{
			return;
		}

		infoGo.SetActive(false);
		failedGo.SetActive(true);

		// Codes 1, 3 and 4 have their own texts; any other code falls to the generic one.
		switch (code)
		{
			case 1:
				failedInfo.text = TextPool.Get(2003);
				break;
			case 3:
				failedInfo.text = TextPool.Get(2004);
				break;
			case 4:
				failedInfo.text = TextPool.Get(2005);
				break;
			default:
				failedInfo.text = TextPool.Get(2006);
				break;
		}

		UIEventListener.Get(btnRetry).onClick += RetryConnectGs;
	}

	void OnConnectionLost(bool isConnected, ConnectionServer.State state)
	{
		if (failedGo.activeInHierarchy)
		{
			return;
		}
		infoGo.SetActive(false);
		failedGo.SetActive(true);
		failedInfo.text = TextPool.Get(2007);
		UIEventListener.Get(btnRetry).onClick += RetryConnectGs;
	}

	void RetryConnectGs(GameObject go)
	{
		// Returns to the enter-game panel so the player can try the same server again.
		failedGo.SetActive(false);
		enterGameGo.SetActive(true);
	}

	void OnServerSelected(BaseListItem<ServerData> serverItem)
	{
		serverListGo.SetActive(false);
		// The item's data is matched by reference, not by identifier, against the group's array;
		// data not found there leaves the selection unchanged, with the list already hidden.
		group = serverItem.data.group;
		var subgroup = initSystem.servers[group];
		for (int i = 0; i < subgroup.Length; i++) {
			if ((object)serverItem.data != subgroup[i]) {
				continue;
			}
			currentServerIndex = i;
			OnServerSelected();
			break;
		}
	}

	void OnQuit(GameObject go)
	{
		Util.Quit();
	}

	void onEnterGame(GameObject go = null)
	{
		// group and currentServerIndex must already point at a valid server, set by OnServerList,
		// the list or the auto-select dialog.
		var data = initSystem.servers[group][currentServerIndex];
		enterGameGo.SetActive(false);
        //GroupServer Cs
        //初始化时需要根据选区初始化SDK平台的Token Url，该Server状态为维护，不能断开SDK连接，直接返回
		if (data.status == ServerData.Down)
		{
			serverMaintainsGo.SetActive(true);
            serverMaintainsInfo.text = data.info;	//announcement
			return;
		}
		initSystem.OnServerEntrySelected(group, currentServerIndex);
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2008);
	}

	public void Init(InitializeSystem ism)
	{
		initSystem = ism;
	}

	public void EnterForceUpdate()
	{
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2009);
	}

	public void OnForceUpdateFailed()
	{
		infoGo.SetActive(false);
		failedInfo.text = TextPool.Get(2010);
		failedGo.SetActive(true);
		UIEventListener.Get(btnRetry).onClick += RetryForceUpdate;
	}

	void RetryForceUpdate(GameObject go)
	{
		failedGo.SetActive(false);
		// The handlers are cleared before restarting so that a later failure, which adds its own
		// handler, leaves btnRetry with only that one.
		UIEventListener.Get(btnRetry).ClearClickHandler();
		initSystem.StartCoroutine(initSystem.ForceUpdate());
	}

	public void EnterResourceUpdate(Updater updater)
	{
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2011);
		// These delegates are cleared again in OnDestroy.
		updater.startUpdateResource = OnStartUpdate;
		updater.downloadProgress = OnDownloadeProgress;
		updater.extractProgress = OnExtractProgress;
		updater.finished = OnUpdateFinished;
	}

	public void OnObbFinished()
	{
		failedGo.SetActive(false);
		infoGo.SetActive(false);
		progressGo.SetActive(false);
	}

	void OnUpdateFinished()
	{
		progressGo.SetActive(false);
	}

	void OnExtractProgress(int extracted, int total)
	{
		operationLabel.text = TextPool.Get(2012);
		// A zero total becomes 1 so the division cannot fail. With 30 of 120 files the slider
		// reads 0.25, and the label, computed in integer arithmetic as 100*30/120, shows 25.00.
		if (total == 0) total = 1;
		progressBar.sliderValue = extracted / (float)total;
		progressLabel.text = (100 * extracted / total).ToString ("f2");
	}

	void OnDownloadeProgress(int index, int count, float progress)
	{
		operationLabel.text = TextPool.Get(2013, index, count);
		// progress serves both as the slider fraction and, times 100, as the percentage, so 0.456
		// shows 45.60.
		progressBar.sliderValue = progress;
		progressLabel.text = (progress * 100).ToString ("f2");
	}

	void OnStartUpdate()
	{
		infoGo.SetActive(false);
		progressGo.SetActive(true);
		progressBar.sliderValue = 0;
		progressLabel.text = string.Empty;
		operationLabel.text = string.Empty;
	}

	public void OnResourceUpdateFailed(int ret)
	{
		progressGo.SetActive(false);
		infoGo.SetActive(false);
		// A return code of 2 has its own message; every other code gets the general one.
		failedInfo.text = ret == 2 ? TextPool.Get (2029) : TextPool.Get (2030);
		failedGo.SetActive(true);
		UIEventListener.Get(btnRetry).onClick += RetryResourceUpdate;
	}

	void RetryResourceUpdate(GameObject go)
	{
		failedGo.SetActive(false);
		UIEventListener.Get(btnRetry).ClearClickHandler();
		initSystem.StartCoroutine(initSystem.UpdateResources());
	}

	public void EnterFetchServerList()
	{
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2014);
	}

	//GroupServer CS
    public void OnServerList(ServerData[][] serverDatas)
	{
		infoGo.SetActive(false);
        // These keys are the ones written by the parameterless OnServerSelected, so a returning
        // player gets the last server back.
        string curId = PlayerPrefs.GetString("currentServer");
        group = PlayerPrefs.GetInt("serverGroup", -1);
        currentServerIndex = -1;
        // 给每个分组传值
        for (int i = 0; i < serverListMgr.Length; i++) {
			// Manager i gets group i of initSystem.servers, so the order of serverListMgr must
			// match the group order.
			serverListMgr [i].SetDataSouce (initSystem.servers [i]);
		}
        // 如果已经登录过、那么直接登录最近登录的区
        if (!string.IsNullOrEmpty (curId) && group >= 0 && group < serverDatas.Length) {
			// The saved group is used as an index only when it lies within the current list.
			var selectedGroup = serverDatas [group];
            for (int i = 0; i < selectedGroup.Length; i++)
            {
				// A saved identifier that is no longer in the group leaves the index at -1, which
				// sends the player to the server list below.
				if (curId.Equals(selectedGroup[i].serverIdentifier))
                {
                    currentServerIndex = i;
                    break;
                }
            }
        } else {
			group = initSystem.hintServerGroup; //从log server返回过来的组
			// Same pick as ShowAutoSelectServer: a random server among the leading non-High ones,
			// else the first that is not Down. A negative hint group leaves nothing chosen.
			if (group >= 0) {
				int ij = 0;
				for (; ij < initSystem.servers[group].Length && initSystem.servers[group][ij].status < 2; ij++);
				if (ij > 0) {
					currentServerIndex = UnityEngine.Random.Range (0, ij);
					if (initSystem.servers [group] [currentServerIndex].status == ServerData.Down) {
						currentServerIndex = -1;
						for (int i = 0; i < initSystem.servers[group].Length; i++) {
							if (initSystem.servers[group] [i].status == ServerData.Down) {
								continue;
							}
							currentServerIndex = i;
							break;
						}
					}
				}
			}
        }
		//如果本地有已经登录过的服务器或在"服务器推荐机制"返回中返回有可推荐的服务器，则直接进入
		if (currentServerIndex != -1 && group != -1) {
            OnServerSelected();
        } else {
            OnShowServers(null);
        }
	}
	//GroupServer CS end
	

	void OnServerSelected()
	{
		// A negative index falls back to the group's first server. The choice is saved to
		// PlayerPrefs, then the enter-game panel shows its name with a sprite and label color by
		// status: 0 yellow and gray, 1 green, 2 red. Any other status leaves the previous status
		// display.
		if (currentServerIndex < 0) {
			currentServerIndex = 0;
		}
		var serverName = initSystem.servers[group][currentServerIndex].serverName;
		PlayerPrefs.SetString("currentServer", initSystem.servers[group][currentServerIndex].serverIdentifier);
        PlayerPrefs.SetInt("serverGroup", group);	//GroupServer CS
        PlayerPrefs.Save();
		enterGameGo.SetActive(true);
		curServer.text = serverName;
		switch (initSystem.servers[group][currentServerIndex].status)
		{
			case 0:
				serverStatusLabel.text = TextPool.Get(2015);
				serverStatus.spriteName = "Icon_Yellow";
				serverStatusLabel.color = Color.gray;
				break;
			case 1:
				serverStatusLabel.text = TextPool.Get(2016);
				serverStatus.spriteName = "Icon_Green";
				serverStatusLabel.color = Color.green;
				break;
			case 2:
				serverStatusLabel.text = TextPool.Get(2017);
				serverStatus.spriteName = "Icon_Red";
				serverStatusLabel.color = Color.red;
				break;
		}
	}

	public void OnFetchServerListFailed()
	{
		infoGo.SetActive(false);
		failedGo.SetActive(true);
		failedInfo.text = TextPool.Get(2018);
		UIEventListener.Get(btnRetry).onClick += OnRefetchServerList;
	}

	void OnRefetchServerList(GameObject go)
	{
		failedGo.SetActive(false);
		UIEventListener.Get(btnRetry).ClearClickHandler();
		initSystem.StartCoroutine(initSystem.FetchServers());
	}

	public void EnterResourceLoad(){
		infoGo.SetActive(true);
		infos.text = TextPool.Get (2019);
	}

	public void EnterLoginGame(){
		infoGo.SetActive (false);
	}

	public void OnServerNotAvail(int code)
	{
		failedGo.SetActive (true);
		UIEventListener.Get (btnRetry).onClick += ReconnectServer;
		failedInfo.text = TextPool.Get (2020);
	}

	void ReconnectServer(GameObject go)
	{
		// Clearing btnRetry first, then starting the third-party login again rather than
		// reconnecting to the game server.
		failedGo.SetActive (false);
		UIEventListener.Get (btnRetry).ClearClickHandler ();
		ThirdPartyDelegate.Instance.DoLogin ();
	}

	void OnShowServers(GameObject go = null)
	{
		// Each time the list opens, a render coroutine on this component is started for every
		// group's list manager.
		enterGameGo.SetActive(false);
		serverListGo.SetActive(true);
		foreach (var lsm in serverListMgr) {
			StartCoroutine (lsm.RenderTask ());
		}
	}

	public void ShowForceUpdateDialog(string downloadSite)
	{
		infoGo.SetActive(false);
		forceUpdateGo.SetActive(true);
		this.downloadSite = downloadSite;
	}

	public void OnForceUpdate(GameObject go)
	{
		// Google Play builds on Android open the store page; other builds open the site given to
		// ShowForceUpdateDialog. The app quits right after either call.
		var tp = ThirdPartyDelegate.Instance as AndroidDelegate;
		if (tp != null && tp.isGooglePlay) {
			GWPlugin.showMarket ();
		} else {
			GWPlugin.openUrl(downloadSite);
		}
		Util.Quit();
	}

	public void OnAllServerDown(string content)
	{
		infoGo.SetActive(false);
		annoucePanelGo.SetActive(true);
		// Turns literal backslash-n pairs in the content into real line breaks.
		dragableLabel.SetContent(content.Replace("\\n", "\n"));
	}

	public void OnWaiting(int waitingCount, int position, int priornum)
	{
		// Each queue update overwrites the shared figures and stamps the time; only the first
		// shows the panel and starts SimulatePersonDown, which picks up the later ones.
		curWaitingCount = waitingCount;
		curPosition = position;
		curPriornum = priornum;
		syncWaitingTime = Time.time;
		if (!isWaiting)
		{
			isWaiting = true;
			infoGo.SetActive(false);
			waitingGo.SetActive(true);
			StartCoroutine(SimulatePersonDown());
		}
	}

	IEnumerator SimulatePersonDown()
	{
		ShowWaitInfo(curWaitingCount, curPosition, curPriornum);
		int tmpPosition = curPosition;
		float lastSync = syncWaitingTime;
		// Ticks every 0.3 seconds for as long as this component is enabled.
		while (enabled)
		{
			yield return new WaitForSeconds(0.3f);
			// A fresh server update resets the shown figures to the real ones.
			if (lastSync != syncWaitingTime)
			{
				lastSync = syncWaitingTime;
				tmpPosition = curPosition;
				ShowWaitInfo(curWaitingCount, curPosition, curPriornum);
			}
			// The estimate falls linearly from curPosition at the last update to half of it 30
			// seconds later, keeps falling after that, and never goes below 3. With position 100,
			// 15 s after an update num is (15*100 + 15*50)/30 = 75, and the shown position moves a
			// tenth of the way there: (100*9 + 75)/10 = 97.
			float endTime = syncWaitingTime + 30f;
			float at_time = Time.time;
			int num = (int)(((endTime - at_time) * curPosition + (at_time - syncWaitingTime) * (curPosition / 2f)) / 30f);
			if (num < 3)
			{
				num = 3;
			}
			if (tmpPosition > num)
			{
				tmpPosition = (tmpPosition * 9 + num) / 10;
			}
			else
			{
				// Once the shown position is at or below the estimate, nothing is shown until a
				// later tick.
				continue;
			}
			// The prior count drops by as many places as the shown position has dropped, never
			// below 0; -1 means no prior count was given and stays -1.
			int priorNum = curPriornum >= 0 ? Mathf.Max(0, curPriornum - (curPosition - tmpPosition)) : -1;
			ShowWaitInfo(curWaitingCount, tmpPosition, priorNum);
		}
	}

	void ShowWaitInfo(int waits, int guys, int priors)
	{
		// A negative priors value picks the text without a priority count.
		if (priors < 0)
		{
			leftPlayers.text = TextPool.Get(2027,waits, guys);
		}
		else
		{
			leftPlayers.text = TextPool.Get(2028,waits, guys, priors);
		}
	}

	public void OnWaitingCancel(GameObject go)
	{
		// Closes the game-server connection and returns to the server list; clearing isWaiting
		// lets the next OnWaiting show the panel and start a new coroutine.
		GsServer.Instance.Close();
		waitingGo.SetActive(false);
		annoucePanelGo.SetActive(false);
		OnShowServers();
		isWaiting = false;
	}
}
