/*
 * Whenever enabled, polls every 2.5 s until no dialog, modal or form is open, none of the listed
 * windows is current and the tutorial is finished, then waits 2.5 s more. It then sets a per-user
 * PlayerPrefs flag and, if EquipManager returns no items for position 41, asks a yes/no question
 * whose Yes triggers tutorial step 15.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using com.syvanex.data;
public class TriggerShopInstrument : MonoBehaviour {

	public void OnEnable () {
		// The coroutine runs on this component, so deactivating the object stops the wait.
		StartCoroutine(TryTriggerHelp());
	}
	
	static IEnumerator TryTriggerHelp(){


        while (DialogMgr.isShow() || ModalMgr.isShow() || !FormMgr.IsEmpty || WindowMgr.current is ShopWindow || WindowMgr.current is RechargeWindow || WindowMgr.current is RoulettePanel||WindowMgr.current is QualifyingWindow || !UserManager.isGreenHandFinished)
        {
			yield return new WaitForSeconds(2.5f);
		}
		yield return new WaitForSeconds(2.5f);

		LinkedList<Item> equipItme = EquipManager.GetItemByPostion(41);
		// The flag is written whether or not the question is shown.
		PlayerPrefs.SetInt("TriggerEquip" + UserManager.GetUserId(), 1);
		if (equipItme.Count == 0) {
			ConfirmBox confirmBox =  (ConfirmBox)ModalMgr.Load("ConfirmBox");
			confirmBox.Show(TextPool.Get(482), TextPool.GetConcept(483), ConfirmBox.Type.YesNo);
			confirmBox.Done = TriggerHelpForEquip;
		}
	}

	static void TriggerHelpForEquip(ConfirmBox.Style style) {
		if (style == ConfirmBox.Style.Yes) {
			GreenHandWizzard.instance.Trigger(15);
		}
	}
}
