/*
 * Lets the player choose between the week-B card and the month card, shows the chosen card's
 * prizes and VIP info, and buys or renews it. selectCardId carries the choice across enables:
 * OnEnable switches to it, OnCard updates it, and a window change resets it to 1. CardID reads the
 * choice back from whichever panel is active, so OnBuy depends on Switch having run.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using com.syvanex.data;

public class WeekCardWindow : Window {
	public GameObject buy;
	public UIButton weekCardB,monthCard;
	public UILabel weekCardBPrice,monthCardPriceLabel;
	public GameObject weekCardBRenew;
	public GameObject weekBPanel,monthPanel;
    public CardPrizeCell[] weekBPrizes, monthPrizes;
    public CardVipCell weekBVip, monthVip;
	public GameObject leftTimeWeekBGo,leftTimeMonthGo;
	public UILabel leftTimeWeekBLabel,leftTimeMonthLabel;
	public ParticleSystemController effect;
	private int curCard;
	private UILabel buyLabel;
	[HideInInspector]
	public int selectCardId;

	public override void Awake()
	{
		base.Awake();
		// The window starts on card 3, which shows the week-B panel because Switch shows the month
		// panel only for id 1.
		selectCardId = 3;
		buyLabel= buy.transform.FindChild("Label").GetComponent<UILabel>();
		buyLabel.text=TextPool.GetConcept(14);
		UIEventListener.Get(buy).onClick+=OnBuy;
		UIEventListener.Get(weekCardB.gameObject).onClick+=OnCard;
		UIEventListener.Get(monthCard.gameObject).onClick+=OnCard;
		var card7 = GameData.instance.GetCard(1);
		// The price is stored in hundredths, so a price of 3000 displays as 30.00.
		monthCardPriceLabel.text = TextPool.Get (184,(card7.price/100f
		                                              ).ToString("#0.00"));
	}

	public void OnEnable()
	{
		BaseDimmer.dimmerShow+=OnDimmerShow;
		Switch(curCard=selectCardId);
		refreshCardStatus();
		ActivityManager.CardObtain+=onCardObtain;
		WindowMgr.onWindowChanged += OnWindowChanged;
	}

    protected override IEnumerator RenderTask()
    {
        Switch(curCard);
        var card = GameData.instance.GetCard(curCard);
        // Prize cells are filled by index from card.item, so the card needs at least as many items
        // as there are cells.
        if (curCard == 1)
        {
            for (int i = 0; i < monthPrizes.Length; i++)
                monthPrizes[i].SetItemid(curCard, card.item[i]);
            monthVip.SetInfo(card);
        }
        else
        {
            for (int i = 0; i < weekBPrizes.Length; i++)
                weekBPrizes[i].SetItemid(curCard, card.item[i]);
            weekBVip.SetInfo(card);
        }
        yield break;
    }

	private void Switch(int cardid)
	{
		bool monthCardSelected = (cardid==1);
		// play effectet
		effect.Play (monthCardSelected ? monthCard.transform.position: weekCardB.transform.position);
		weekBPanel.SetActive (!monthCardSelected);
		monthPanel.SetActive (monthCardSelected);
	}

	private void OnBuy(GameObject go)
	{
		var card = GameData.instance.GetCard (CardID);
		if (card != null) {
			ActivityManager.GoBuyCard (card);	
		}
	}

	private void OnCard(GameObject go)
	{
		// Clicking the card whose panel is already shown leaves curCard unchanged, but the window
		// still re-renders.
		if (go == weekCardB.gameObject && !weekBPanel.activeSelf)
			curCard = (int)CardType.WeekB;
		else if (go == monthCard.gameObject && !monthPanel.activeSelf)
			curCard = (int)CardType.ForEver;
		selectCardId = curCard;
		StartCoroutine(Render());
	}
	

	private int CardID
	{
		get{
			// Returns -1 when neither panel is active. OnBuy then buys only if GetCard returns a
			// card.
			return weekBPanel.activeSelf ?(int)CardType.WeekB:monthPanel.activeSelf?(int)CardType.ForEver:-1;

		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		if (effect != null && effect.gameObject != null)
			effect.gameObject.SetActive(false);
		BaseDimmer.dimmerShow -= OnDimmerShow;
		ActivityManager.CardObtain -= onCardObtain;
		WindowMgr.onWindowChanged -= OnWindowChanged;
		
	}
	
	private void OnWindowChanged(Window w)
	{
		// Any window change resets the remembered selection to card 1, the month panel, for the
		// next enable.
		selectCardId = 1;
	}
	
	public void OnDimmerShow(bool isShow)
	{
		if(effect!=null)
		{
			effect.Pause(isShow);
		}
	}
	
	private void onCardObtain(int cardId)
	{
		refreshCardStatus();
	}
	
	private void refreshCardStatus()
	{
		var card3 = GameData.instance.GetCard (3);
		// A positive remaining time shows the week-B countdown, the renew price and the renew
		// marker. Otherwise the purchase price shows.
		int leftTime = ActivityManager.leftWeekCardBTime();
		leftTimeWeekBGo.SetActive (leftTime>0);
		if(leftTime>0)
		{
			leftTimeWeekBLabel.text = DepotManager.GetLeftTimeStr(leftTime);
			weekCardBPrice.text = card3.renewGem.ToString(CultureInfo.InvariantCulture);
			weekCardBRenew.SetActive(true);
		}
		else
		{
			weekCardBPrice.text = card3.priceGem.ToString(CultureInfo.InvariantCulture);
			weekCardBRenew.SetActive(false);
		}
		
		leftTime = ActivityManager.leftMonthCardTime();
		leftTimeMonthGo.SetActive (leftTime>0);
		if(leftTime>0)
		{
			leftTimeMonthLabel.text = DepotManager.GetLeftTimeStr(leftTime);
		}
	}
	
}
