/*
 * On each enable, binds GameData's VIP gift list to the list and starts its render coroutine; the
 * close button hides the modal through ModalMgr.
 */
using UnityEngine;

public class VipGiftModal : BaseModal {
	public VipGiftList gifts;	
	public GameObject close;

	public override void Awake() {

		base.Awake();

		UIEventListener.Get(close).onClick += OnClose;

	}

	private void OnClose(GameObject go) {
		
		ModalMgr.Hide(this);
		
	}
	
	public override void OnEnable() {
		
		base.OnEnable();
				
		gifts.SetDataSouce(GameData.instance.VipGifts);
		
		StartCoroutine(gifts.RenderTask());
		
	}

}
