using System;
using System.Collections.Generic;
using com.syvanex.io;
using UnityEngine;

/// <summary>
/// Base of the platform SDK bridges. Exactly one subclass sits in the launch scene; it outlives
/// every scene, since the native SDK calls back into it by name.
/// </summary>
public abstract class ThirdPartyDelegate : MonoBehaviour
{
	public enum AccountType
	{
		TYPE1 = 1,
		REGISTERED,
		TYPE7 = 7
	}

	public static ThirdPartyDelegate Instance;

	/// <summary>
	/// Client version announced by the force-update reply; sent with an SDK login.
	/// </summary>
	public int version;

	public virtual void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public abstract void DoLogin();

	public abstract string password { get; }

	public abstract string uin { get; }

	public abstract string UserName { get; }

	public abstract AccountType accountType { get; }

	public abstract string PlatForm { get; }

	public abstract string ForceUpdateUrl { get; }

	public abstract string ResourceSite { get; }

	/// <summary>
	/// 0: the platform has no player center; 1 and 2: it has one, to switch account or as user center.
	/// </summary>
	public virtual int PlayerCenterType {
		get {
			return 0;
		}
	}

	public bool IsDORSALIO {
		get {
			return PlatForm == "$dorsalio";
		}
	}

	/// <summary>
	/// A new platform login starts a new session: the per-session prompts wait for the new
	/// server's answer again.
	/// </summary>
	protected void ClearGameStatus()
	{
		UserPrompts.Initialize();
	}

	/// <summary>
	/// Every platform reports the purchase request before its own pay call.
	/// </summary>
	public virtual void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
	{
		TalkingDataGA.OnEvent("TriggerBuy", new Dictionary<string, object> {
			{ "item", itemName },
			{ "rmb", rmb },
			{ "serial", serialID },
			{ "server", serverId }
		});
	}

	/// <summary>
	/// Platform data the login reply carries for the SDK; platforms without any ignore it.
	/// </summary>
	public virtual void HandleLoginRet(Octets reserved)
	{
	}

	/// <summary>
	/// The server confirmed an order; only platforms that keep receipts act on it.
	/// </summary>
	public virtual void ConfirmLastPurchase(string orderId)
	{
	}

	public virtual void ShowPlayerCenter()
	{
	}

	public virtual void OnLeaveMainUI()
	{
	}

	public virtual void OnStartMainUI()
	{
	}

	/// <summary>
	/// True when the game may quit at once; false when the SDK takes over the exit.
	/// </summary>
	public virtual bool TriggerExit()
	{
		return true;
	}

	public virtual bool enableShare()
	{
		return true;
	}

	/// <summary>
	/// Shares the screen shown with a text on the platform; the server is told, as sharing may be
	/// rewarded.
	/// </summary>
	public virtual void ShareScreen(string text)
	{
		GWPlugin.ShareContent(text);
		GsServer.Instance.Send(new com.syvanex.user.CsSNSShared());
	}

	/// <summary>
	/// No links out of the game while the build is in store review.
	/// </summary>
	public bool isOpenUrlAllowed()
	{
		return !GlobalConfigs.isInReview;
	}
}

[Serializable]
public class PayInfo
{
	public string orderId;
	public string receipt;
}
