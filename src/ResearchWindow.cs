/*
 * Research screen: Awake asks ResearchManager to fetch research info, links each research button
 * back to this window and wires the donate, depot and transfer buttons. Rendering restarts both
 * rolling news labels once the window is prepared, and disabling it hides both particle effects.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class ResearchWindow : Window
{
	public const int ACTIVE_RESEARCH_LEVEL = 4;
	public ResearchButton[] researchButtons;
	public GameObject dohateBtn;
	private PartsListMgr partsListMgr;
	public UILabel researchFreeTimes;
	public RollingLabel bitNews;
	public RollingLabel normalNews;

	public GameObject transBtn;
	public GameObject depotBtn;

	public ParticleSystemController btnEffect;
	public ParticleSystemController partsEffect;
	public int maxPartToShow = 3;

	public override void Awake ()
	{
		base.Awake ();

		partsListMgr = gameObject.GetComponentInChildren<PartsListMgr>();
		partsListMgr.alwaysAnim = true;
		ResearchManager.FetchResearchInfo ();
		UIEventListener.Get (dohateBtn).onClick += OnDonate;
		UIEventListener.Get (depotBtn).onClick += OnDepot;
		UIEventListener.Get (transBtn).onClick += OnTrans;
		foreach (var item in researchButtons) {
			item.researchWindow = this;
		}
	}


	void OnDepot(GameObject sender){
		WindowMgr.LoadWindow ("DepotWindow");
	}

	void OnTrans(GameObject sender){
		
	}


	public void OnDonate(GameObject sender){
		// The fourth button is the donate level: if it is already active, message 98 is shown and
		// nothing is bought. This relies on at least four research buttons being assigned.
		if (researchButtons [3].IsActive ()) {
			Callboard.Show(98);
			return;
		}

		var researcher = ResearchData.GetResearcher (ACTIVE_RESEARCH_LEVEL);
		// The group for level 4 is activated only when the user can afford its researcher.
		if(UserManager.CanBuy(researcher)){
			ResearchManager.ActiveGroup(ACTIVE_RESEARCH_LEVEL);
		}
	}




	public  IEnumerator RenderFame(){
		if (IsPrepared ()) {
			// Restarts the scrolling of both news labels so that newly set text rolls from the
			// start.
			bitNews.OnTextSet ();
			normalNews.OnTextSet();
		}

		yield break;
	}

	public void OnEnable(){
	}

	public override void OnDisable(){
		base.OnDisable ();

		if (btnEffect != null && btnEffect.gameObject != null) {
			btnEffect.gameObject.SetActive (false);
		}

		if (partsEffect != null && partsEffect.gameObject != null) {
			partsEffect.gameObject.SetActive (false);
		}
	}


	protected override IEnumerator RenderTask ()
	{
		yield return StartCoroutine (RenderFame());
	}

	public void PlayEffect(GameObject btn){
		// The effect object is activated before Play so that a window that hid it in OnDisable can
		// show it again.
		if (!btnEffect.gameObject.activeInHierarchy) {
			btnEffect.gameObject.SetActive (true);
		}
		btnEffect.Play (btn.transform.position);
	}
}
