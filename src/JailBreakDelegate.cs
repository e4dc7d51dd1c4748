/*
 * Does the same job as the Android bridge for iOS builds, through WP-prefixed native functions.
 * Awake reads the platform suffix, which feeds uin, PlatForm, ForceUpdateUrl and the share check.
 * DoLogin runs a one-time init that seeds username with the MAC address and calls WPInit. WPLogin
 * follows only when init returns false. LoginSuccess stores the session id, and HandleLoginRet
 * replaces username with the server-sent name.
 */
using System;
using System.Text;
using com.syvanex.io;
using UnityEngine;
public class JailBreakDelegate : ThirdPartyDelegate
{
	#region ios jail break delegate

	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern string WPPlatform();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern bool WPInit();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void WPLogin();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void WPPay(string itemName, string itemId, int userId, int rmb, string serialId, string serverId);
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern int WPPlayerCenterType();

	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void WPShowPlayerCenter();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void WPLeaveMainUI();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void WPEnterMainUI();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern string WPForceUpdateUrl();

	#endregion

	private bool isInitialized = false;
	
	private string sessionId;
	private string username;
	
	private string platformSurfix;
	
	public JailBreakDelegate() {

	}

	public void LoginSuccess(string sid) {
		this.sessionId = sid;
		ClearGameStatus();//clear game status
		// Any open game-server connection is closed before success is signalled, so the new login
		// starts on a fresh connection.
		if (GsServer.Instance != null)
		{
			GsServer.Instance.Close();
		}
		SdkHandler.Instance.SdkLoginSuccess();
	}
	
	public void LoginFailed() {
		DoLogin();
	}
	
	public void SetUserName(string uin) {
		username = uin;
	}

	public void SetExtInfo(string ext) {
		GsServer.Instance.ext = ext;
	}

	public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
	{
		base.TriggerBuy(itemName, rmb, serialID, serverId);
		// The amount goes as rmb * 100, and the server id goes as a string.
		WPPay (itemName, itemName, UserManager.GetUserId(), rmb*100, serialID, serverId.ToString ());
	}
	
	public override void Awake ()
	{
		base.Awake ();
		platformSurfix = WPPlatform ();
	}
	
	public override void HandleLoginRet (Octets reservedInfo)
	{
		// Only the username is read; an empty buffer keeps the current value.
		if (reservedInfo.size () == 0) {
			return;
		}
		OctetsStream os = new OctetsStream (reservedInfo);
		username = os.unmarshal_String (Encoding.UTF8);
	}
	
	public void continueExit()
	{
		Debug.Log ("Quit");
		Application.Quit();
	}
	
	public void onLoginFailed(string code)
	{
		DoLogin();
	}
	
	/// <summary>
	/// Returns WPInit's result on the first call and false on every later call.
	/// </summary>
	private bool init() {
		if (!isInitialized)
		{
			username = GWPlugin.MacAddress;
			isInitialized = true;
			return WPInit ();
		}
		return false;
	}
	
	public override void DoLogin ()
	{
		// Traced: if WPInit returns true on the first call, WPLogin is skipped; on later calls
		// init returns false, so WPLogin runs.
		if ( !init() ) WPLogin ();
	}
	
	public override bool enableShare() {
		// Sharing is turned off for exactly one platform suffix.
		return !platformSurfix.Equals("$25pp");
	}
	
	public override string password {
		get {
			return sessionId;
		}
	}
	
	public override string uin {
		get {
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
			return WPPlayerCenterType ();
		}
	}
	
	public override void ShowPlayerCenter ()
	{
		WPShowPlayerCenter ();
	}
	
	public override void OnLeaveMainUI()
	{
		WPLeaveMainUI();
	}
	
	public override void OnStartMainUI()
	{
		WPEnterMainUI();
	}
	
	public override string ForceUpdateUrl {
		get {
			// Substring(1) drops the suffix's first character, which needs a non-empty platform
			// string.
			return ResourceSite + "/forceup/" + platformSurfix.Substring(1);
		}
	}
	
	public override string ResourceSite {
		get {
			return "http://cdn.gamehost.example/ios3";
		}
	}
}
