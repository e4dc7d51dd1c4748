/*
 * Exchange dialog that shows the ticket balance and lets the player select a prize, inspect it or
 * confirm the exchange. The static Instance lets prize tiles report clicks through Highlight.
 * OnEnable resets the selection and subscribes to ticket changes, and OnDisable undoes both.
 * OnShowDialog has the Panel child's ExchangePrizeMgr build the prize rows.
 */
using UnityEngine;
using com.syvanex.data;

public class ExchangeDialog : Dialog {

	public UIButton close;
	public UIButton check;
	public UIButton confirm;
	public UILabel scoreAmount;

	public GameObject highlight;

	public static ExchangeDialog Instance { get; private set; }
	ExchangePrizeMgr prizeMgr;
	
	public override void Awake ()
	{
		Instance = this;
		UIEventListener.Get(close.gameObject).onClick += OnClose;
		UIEventListener.Get(check.gameObject).onClick += OnCheck;
		UIEventListener.Get(confirm.gameObject).onClick += OnConfirm;
		prizeMgr = transform.FindChild("Panel").GetComponent<ExchangePrizeMgr>();
	}

	public void OnShowDialog(){
		prizeMgr.Show();
	}

	public void OnDestroy(){
		Instance = null;
	}
	
	public override void OnEnable ()
	{
		base.OnEnable ();
		OnScoreAmount(ActivityManager.exchangeTickets);
		// This plain invariant-culture number overwrites the formatted text set just above. Later
		// changes arrive through ExchangeTicket and use Formatter.ToMiriade.
		scoreAmount.text = ActivityManager.exchangeTickets.ToString(System.Globalization.CultureInfo.InvariantCulture);
		highlight.SetActive(false);
		selectedExchange = null;
		// The static event is paired with the removal in OnDisable, so a hidden dialog stops
		// receiving updates.
		ActivityManager.ExchangeTicket += OnScoreAmount;
	}

	public override void OnDisable ()
	{
		base.OnDisable ();
		selectedExchange = null;
		highlight.SetActive(false);
		ActivityManager.ExchangeTicket -= OnScoreAmount;
	}

	/// <summary>
	/// Only Highlight sets this field. While it is null, Check and Confirm both do nothing.
	/// </summary>
	LotteryExchange selectedExchange;
	public void Highlight(ExchangePrizeItem item){
		selectedExchange = item.lotteryExchange;
		highlight.SetActive(true);
		highlight.transform.position = item.transform.position;
	}

	void OnScoreAmount(int amount){
		scoreAmount.text = Formatter.ToMiriade(amount);
	}

	void OnClose (GameObject go)
	{
		DialogMgr.Hide(this);
	}

	void OnCheck(GameObject go){
		// Only item prizes open details; currency prizes, with itemNum 0, show nothing.
		if (selectedExchange != null && selectedExchange.itemNum > 0) {
			var item = GameData.instance.getItem(selectedExchange.item);
			if (item != null){
				var dlg = (ItemDetailModal)ModalMgr.Load("PackItem");
				dlg.ShowItem(item);
			}
		}
	}

	void OnConfirm(GameObject go){
		if (selectedExchange != null) {
			ActivityManager.GoExchange(selectedExchange);
		}
	}
	

}
