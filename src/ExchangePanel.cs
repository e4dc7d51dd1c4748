/*
 * Shows a list of recharge offers. Each slot is bound to this panel, then icons load one by one
 * behind a screen dimmer, and then every slot renders. Subclasses supply the offer data, icon
 * paths and text ids. Choosing an offer opens a confirmation prompt that keeps a reference back to
 * this panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public abstract class ExchangePanel : MonoBehaviour {
	public RechargeItem[] rechageItems;
	
	public void OnShow () {
		StartCoroutine(Render());
	}

	public abstract int costTextId { get; }
	public abstract int destTextId {get;}
	public abstract void DoRecharge(int index);
	public abstract string GetIcon(int index);
	public abstract RechargeInfo[] GetRechargeInfo();

	public virtual void OnRecharge(int index) {
		RechargeInfo[] infos = GetRechargeInfo();
		RechargeInfo info = infos[index];

		RechargePrompt prompt = (RechargePrompt)DialogMgr.Load("ConfirmRecharge");
		prompt.exchangePanel = this;
		prompt.Show(costTextId, destTextId, info.payValue, info.destValue, index);
	}

    protected bool rendering;
	protected virtual IEnumerator Render() {
		for (int i=0; i<rechageItems.Length; i++) {
			rechageItems[i].SetData(i, this);
			rechageItems[i].PreRender();
		}

		UIDimmer.instance.Show(true, true);
		rendering = true;
		AssetLoader loader = WindowMgr.current.loader;
		for (int i=1; i<=rechageItems.Length; i++) {
			yield return loader.Load(GetIcon(i));
		}

	
		rendering = false;
		UIDimmer.instance.Hide();
		
		for (int i=0; i<rechageItems.Length; i++) {
			rechageItems[i].Render();
		}
	}

	/// <summary>
	/// The dimmer is hidden here if the panel is disabled while icons are still loading, because
	/// the stopped coroutine would never reach its own Hide call.
	/// </summary>
	public virtual void OnDisable() {
		if (rendering) {
			UIDimmer.instance.Hide();
		}
	}

	public void Refresh() {
		for (int i=0; i<rechageItems.Length; i++) {
			rechageItems[i].PreRender();
		}
		for (int i=0; i<rechageItems.Length; i++) {
			rechageItems[i].Render();
		}
	}
}
