/*
 * Connects the game's third-party account and payment hooks to a Java SDK class through static JNI
 * calls. Awake must run first: it loads the Java classes and reads the platform suffix, which
 * picks a per-channel branch in payment, login-return and notification calls. DoLogin runs a
 * one-time init that seeds username and hands the current activity to the SDK before calling
 * login. Public methods such as onLoginSuccess, setUserName and setExtInfo take results back and
 * store them in sessionId, username or GsServer ext fields, which the password, uin and UserName
 * properties then expose.
 */
using com.syvanex.io;
using System.Text;
using UnityEngine;

public class AndroidDelegate : ThirdPartyDelegate
{

	public bool isGooglePlay;

	internal static AndroidJavaClass agent;
	
	private static AndroidJavaClass unityClass;
	
	private bool isInitialized = false;
	private string sessionId;
	private string username;

	/// <summary>
	/// Read once in Awake from the SDK's getPlatform; every channel check below compares against
	/// it, and uin and ForceUpdateUrl append it.
	/// </summary>
	private string platformSurfix;
	
	public AndroidDelegate() {
		isGooglePlay = true;
	}
	public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
	{
		base.TriggerBuy(itemName, rmb, serialID, serverId);
		// The amount is sent as rmb * 100, so 6 becomes 600. One channel also gets the user name,
		// gem count and server name.
		if ( platformSurfix.Equals("$ximi"))
		{
			agent.CallStatic("pay", itemName, itemName, UserManager.GetUserId(), rmb * 100, serialID, UserManager.UserName,
				UserManager.GetGem(), GsServer.Instance.serverName);
		}
		else
		{
			agent.CallStatic("pay", itemName, itemName, UserManager.GetUserId(), rmb*100, serialID);
		}
	}

	public void SetOrderInfo(string ext1)
	{
		agent.CallStatic("setExtInfo", ext1);
	}
	public void SetOrderInfo(string ext1, string ext2)
	{
		agent.CallStatic("setExtInfo", ext1, ext2);
	}
	
	/// <summary>
	/// Fields are read in stream order, so reads must match the buffer layout: username first, then
	/// channel-specific fields. An empty buffer leaves username unchanged.
	/// </summary>
	public override void HandleLoginRet (Octets reservedInfo)
	{
		if (reservedInfo.size () == 0) {
			return;
		}
		OctetsStream os = new OctetsStream (reservedInfo);
		username = os.unmarshal_String (Encoding.UTF8);
		//dorsalio special
		if (platformSurfix.Equals ("$dorsalio"))
		{
			int userId = os.unmarshal_int();
			string userToken = os.unmarshal_String(Encoding.UTF8);
			agent.CallStatic("onUserInfo", userId, userToken, username);
		}
		else if (platformSurfix.Equals ("$xmwa"))
		{
			string userId = os.unmarshal_String (Encoding.UTF8);
			string userToken = os.unmarshal_String (Encoding.UTF8);
			agent.CallStatic("onUserInfo", userId, userToken);
		}
		else if (platformSurfix.Equals("$qihu"))
		{
			agent.CallStatic("onUserInfo", username);
		}
		else if (platformSurfix.Equals("$shwa"))
		{
			string session = os.unmarshal_String(Encoding.UTF8);
			agent.CallStatic("onUserInfo", username, session);
		}
	}
	
	public void onServerIdFetched()
	{
		// Only two channels are told about the server or role here; for any other suffix the call
		// does nothing.
		if (platformSurfix.Equals("$ppst"))
		{
			agent.CallStatic("onUserInfo", GsServer.Instance.serverId);
		}
		else if (platformSurfix.Equals("$yiwa"))
		{
			agent.CallStatic("onUserInfo", UserManager.GetUserId(), UserManager.userInfo.pro.rank, UserManager.userInfo.pro.name);
		}
	}
	
	public void onLoginSuccess(string sid)
	{
		// The stored sid becomes the password property. Game status is cleared before the SDK
		// handler hears of success.
		this.sessionId = sid;
		ClearGameStatus();//clear game status
		SdkHandler.Instance.SdkLoginSuccess();
	}
	
	public void onRoleCreated()
	{
		if(platformSurfix.Equals("$twdl")){
			agent.CallStatic("onRoleCreated", GsServer.Instance.serverId);
		}
	}
	
	public void onGreenstepFinished()
	{
		if(platformSurfix.Equals("$twdl")){
			agent.CallStatic("onGreenstepFinished");
		}
	}
	
	public void continueExit()
	{
		Debug.Log ("Quit");
		Application.Quit();
	}
	
	public void onLoginFailed(string code)
	{
		// Retries login at once, and the failure code is ignored.
		DoLogin();
	}
	
	public override void Awake ()
	{
		base.Awake ();
		unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		agent = new AndroidJavaClass("com.welrador.dorsalio.SDKInterface");
		platformSurfix = agent.CallStatic<string> ("getPlatform");
	}
	
	private void init() {
		// The flag makes init one-shot. Until a login return or setUserName overwrites it,
		// username is the MAC address.
		if (!isInitialized)
		{
			username = GWPlugin.MacAddress;
			isInitialized = true;
			var activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			agent.CallStatic("init", activity);
		}
	}
	
	public override void DoLogin ()
	{
		init ();
		agent.CallStatic("login");
	}
	
	public override string password {
		get {
			// Null until onLoginSuccess has run.
			return sessionId;
		}
	}
	
	public override string uin {
		get {
			// For example, username "abc" with suffix "$qihu" gives "abc$qihu".
			return username + platformSurfix;
		}
	}
	
	public override string UserName {
		get {
			return username;
		}
	}
	
	public override AccountType accountType {
		get {
			return AccountType.REGISTERED;
		}
	}
	
	public override string PlatForm {
		get {
			return platformSurfix;
		}
	}
	
	public override int PlayerCenterType {
		get {
			return agent.CallStatic<int>("playerCenterType");
		}
	}
	
	public override void ShowPlayerCenter ()
	{
		agent.CallStatic("showPlayerCenter");
	}
	
	public void setUserName(string uin)
	{
		username = uin;
	}
	
	public string getUserName()
	{
		return username;
	}
	
	public void setExtInfo(string ext)
	{
		GsServer.Instance.ext = ext;
	}
	
	public void setExtInfo2(string ext2)
	{
		GsServer.Instance.ext2 = ext2;
	}
	
	public void setExtInfo3(string ext3)
	{
		GsServer.Instance.ext3 = ext3;
	}
	
	public override void OnLeaveMainUI ()
	{
		agent.CallStatic("onLeaveMainUI");
	}
	
	public override void OnStartMainUI()
	{
		agent.CallStatic("onStartMainUI");
	}
	
	public void OnBack()
	{
		// Back presses are ignored before init and while the room server is connected.
		if (!isInitialized)
		{
			return;
		}
		if (RoomServer.Instance.IsConnected)
		{
			return;
		}
		agent.CallStatic("onBack");
	}
	
	public override bool TriggerExit() {
		// Before init, exit proceeds without asking the SDK; after that, the SDK's return value
		// decides.
		if (!isInitialized)
			return true;
		
		return agent.CallStatic<bool>("exit");
	}
	
	public override string ForceUpdateUrl {
		get {
			// Substring(1) drops the suffix's leading character, so "$qihu" yields "qihu". This
			// needs a non-empty suffix.
			return ResourceSite + "/forceup/" + platformSurfix.Substring(1);
		}
	}
	
	public override string ResourceSite {
		get {
			return "http://cdn.publisher.example/bm/android4";
		}
	}
	
	public override bool enableShare() {
		return GWPlugin.isShareEnabled ();
	}
	
	public void BindRole(int roleId, int serverId)
	{
		agent.CallStatic("BindRoleId", roleId, serverId);
	}
}
