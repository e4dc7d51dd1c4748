/*
 * Sends an entered gift code to the server and keeps the confirm button disabled until a reply
 * event arrives.
 */
using com.syvanex.user;
using UnityEngine;

public class GiftExchangePanel : MonoBehaviour
{
	public UIButton confirm;
	public UIInput giftCode;

	public void Awake ()
	{
		UIEventListener.Get (confirm.gameObject).onClick += OnConfirm;
	}

	void OnConfirm (GameObject go)
	{
		// Only codes of exactly 12 characters are sent; anything else shows text 439.
		if (string.IsNullOrEmpty (giftCode.text) || giftCode.text.Length != 12) {
			Callboard.Show (439);
			return;
		}

		GsServer.Instance.Send (new CsChannelGiftCode (giftCode.text));
		// OnChannelGiftCode re-enables the button whatever the result is.
		confirm.isEnabled = false;
	}

	public void OnEnable ()
	{
		confirm.isEnabled = true;
		UserManager.ChannelGiftCode += OnChannelGiftCode;

		// For this one platform id, the delegate is told the main UI is left on enable and
		// restarted on disable.
		if (ThirdPartyDelegate.Instance.PlatForm.Equals ("$huwe"))
			((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI ();
	}

	public void OnDisable ()
	{
		UserManager.ChannelGiftCode -= OnChannelGiftCode;
		if (ThirdPartyDelegate.Instance.PlatForm.Equals ("$huwe"))
			((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI ();
	}

	void OnChannelGiftCode (int result, int cardid)
	{
		confirm.isEnabled = true;
	}
}
