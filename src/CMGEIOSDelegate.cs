/*
 * Drives an iOS native store plugin through __Internal calls and keeps purchases that are not yet
 * confirmed across sessions. TriggerBuy records the order serial in memory and in LocalDB, maps
 * the price to a product id, and starts Buy behind a dimmer. When a native success callback
 * arrives, the receipt is stored under that serial, the per-user list is persisted, and a
 * QueryOrderRequest is sent. ConfirmLastPurchase drops the entry. After login, loadTransData
 * restores pending receipts and the stored serial, and HandleLoginRet sends a query again for each
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.io;
using openau;
using UnityEngine;

public class CMGEIOSDelegate : ThirdPartyDelegate
{

	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void InitSdk();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void LoginSDK();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern String GetUserNameSDK();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void Buy(string productId);
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void OnPlayerLogined ();
	
	[System.Runtime.InteropServices.DllImport ("__Internal")]
	private static extern void FinishTransaction (string id);
	
	public const string PlatReceipt = "platReceipt";
	public const string GameReceipt = "gameReceipt";
	public const string LastSerial = "lastSerial";
	/// <summary>
	/// True when lastSerial was restored from storage at login. The next TriggerBuy then discards
	/// it instead of being blocked by it.
	/// </summary>
	private bool isStoredLastSerial = false;
	private string lastTransIdentifier;
	
	private string sessionId;
	private string userName;
	private string lastSerial; //player's bought product
	/// <summary>
	/// Maps order serial to store receipt for purchases not yet confirmed. It is saved per user by
	/// SaveTransData.
	/// </summary>
	private readonly Dictionary<string, string> serialToReceipt;

	/// <summary>
	/// Price to product id. A price missing from the table makes TriggerBuy return without calling
	/// Buy.
	/// </summary>
	private static readonly Dictionary<int, int> pricesToProductId = new Dictionary<int, int> {
		{ 60, 1050010060 },
		{ 300, 1050020300 },
		{ 600, 1050030600 },
		{ 1200, 1050041200 },
		{ 3000, 1050053000 },
		{ 4500, 1050064500 },
		{ 6000, 1050076000}
	};

	public CMGEIOSDelegate ()
	{
		serialToReceipt = new Dictionary<string, string>();
	}
	
	public override void Awake ()
	{
		base.Awake ();
		InitSdk ();
	}
	
	public override void DoLogin ()
	{
		// Pending state is dropped in memory before a new login; loadTransData reloads it for
		// whichever user logs in.
		lastSerial = null;
		serialToReceipt.Clear();
		LoginSDK();
	}
	
	public override string password {
		get {
			return sessionId;
		}
	}
	
	public override string uin {
		get {
			return userName + "$twio";
		}
	}
	
	public override string UserName {
		get {
			return userName;
		}
	}
	
	public override AccountType accountType {
		get {
			return AccountType.TYPE7;
		}
	}
	
	public override string PlatForm {
		get {
			return "$twio";
		}
	}
	
	public override void ShowPlayerCenter ()
	{
	}

	public override void HandleLoginRet (Octets reservedInfo)
	{
		OnPlayerLogined ();
		// Sends a query again for every receipt still pending, covering confirmations that never
		// arrived in an earlier session.
		foreach ( KeyValuePair<string, string> kvp in serialToReceipt) {
			GsServer.Instance.Send(new QueryOrderRequest("twio", kvp.Value, kvp.Key));
		}
    }
	
	public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId) {
		if(isStoredLastSerial)
		{
			lastSerial = null;
			isStoredLastSerial = false;
		}
		// Only one purchase is in flight at a time; a second call while a serial is pending
		// returns silently.
		if (lastSerial != null) {
			return;
		}
		base.TriggerBuy (itemName, rmb, serialID, serverId);
		lastSerial = serialID;
        // The serial is persisted before the store call, so loadTransData can restore it if the
        // app stops mid-purchase.
        LocalDB.instance.Save(LastSerial, lastSerial);

		int productId;
        // This one item name is matched literally and gets a fixed product whatever the price.
        if (itemName.Equals("月卡")) {
            productId = 1050080499;
        } else if (!pricesToProductId.TryGetValue(rmb, out productId))
			return;
		
		if(productId != -1){
			Buy (productId.ToString());
			UIDimmer.instance.Show(true, true);
		}
	}

	private IEnumerator WaitTimeOut() {
		// After 20 seconds it reports the purchase as failed, which clears the serial and hides
		// the dimmer.
		yield return new WaitForSeconds (20);
		OnProductBoughtFailed ();
	}

	private void SetLastIdentifier(string id)
	{
		lastTransIdentifier = id;
	}

	public override void ConfirmLastPurchase(string orderId)
	{
		UIDimmer.instance.Hide ();
		Debug.Log("---confirmed order " + orderId);
		// lastSerial is cleared only when the confirmed order is the one in flight. Removing a
		// missing key from serialToReceipt does nothing.
		if ( lastSerial != null && orderId.Equals(lastSerial)) {
			lastSerial = null;
			LocalDB.instance.Remove (LastSerial);
		}
		serialToReceipt.Remove(orderId);
		SaveTransData();
	}

	/// <summary>
	/// Rewrites the whole pending list under the base64 of userName, so each account keeps its own
	/// list.
	/// </summary>
	private void SaveTransData()
	{
		//save transactions
		PayInfo[] trans = new PayInfo[serialToReceipt.Count];
		int index = 0;
		foreach ( KeyValuePair<string, string> kvp in serialToReceipt) {
			trans[index++] = new PayInfo { orderId = kvp.Key, receipt = kvp.Value };
		}
		LocalDB.instance.Save(Util.toBase64(userName), trans);
	}
	
	private void loadTransData()
	{
		// Stored entries are merged into the dictionary, and the stored serial is flagged so
		// TriggerBuy discards it.
		PayInfo[] trans = LocalDB.instance.Get<string, PayInfo[]>(Util.toBase64(userName));
		if (trans != null) {
			foreach (PayInfo tran in trans) {
				serialToReceipt[tran.orderId] = tran.receipt;
			}
		}
		lastSerial = LocalDB.instance.Get<string, string>(LastSerial);
		isStoredLastSerial = !string.IsNullOrEmpty(lastSerial);
	}
	
	private void OnLoginSuccess(string token) {
		sessionId = token;
		// userName must be set before loadTransData, because the stored list is keyed by it.
		userName = GetUserNameSDK ();
		ClearGameStatus();//clear game status
		SdkHandler.Instance.SdkLoginSuccess();
		loadTransData();
	}

	public void OnProductBoughtSuccess(string receipt) {
		if (lastSerial != null) {
			// The receipt is saved before the query is sent, so it survives if confirmation never
			// comes.
			serialToReceipt[lastSerial] = receipt;
			SaveTransData();
			GsServer.Instance.Send(new QueryOrderRequest("twio", receipt, lastSerial));
			lastSerial = null;
			LocalDB.instance.Remove(LastSerial);
		}
		if ( lastTransIdentifier != null ) {
			FinishTransaction(lastTransIdentifier);
		}
	}

	public void OnProductBoughtFailed() {
		lastSerial = null;
		LocalDB.instance.Remove(LastSerial);
		Callboard.Show ((int)ENOTIFY.CANCELED);
		UIDimmer.instance.Hide ();
	}

	public void OnOldProductBoughtSuccess(string receipt) {
		// Sends a query again for the first serial whose receipt matches. With no match, nothing
		// is sent.
		foreach ( KeyValuePair<string, string> kvp in serialToReceipt) {
			if ( kvp.Value.Equals(receipt) ) {
				GsServer.Instance.Send(new QueryOrderRequest("twio", kvp.Value, kvp.Key));
				break;
			}
		}
		if ( lastTransIdentifier != null ) {
			FinishTransaction(lastTransIdentifier);
		}
	}
	
	public void OnOldProductBoughtFailed() {
		lastSerial = null;
		LocalDB.instance.Remove(LastSerial);
	}
	
	public override string ForceUpdateUrl {
		get {
			return ResourceSite + "/forceup/twio";
		}
	}
	
	public override string ResourceSite {
		get {
			return "http://cdn.publisher.example/bm/appstore7";
		}
	}
}
