/*
 * Builds the exchange prize list. Show instantiates one tile per lottery exchange under the table,
 * starts each tile's render coroutine and repositions the table. OnDisable destroys every tile
 * created.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;

public class ExchangePrizeMgr : MonoBehaviour {
	
	public GameObject equipTalentItem;
	public UITable table;

	readonly List<GameObject> prizes;
	
	/// <summary>
	/// Show appends to this list without clearing it; the list is emptied only in OnDisable, after
	/// its tiles are destroyed.
	/// </summary>
	public ExchangePrizeMgr(){
		prizes = new List<GameObject>();
	}

	public void Show(){
		foreach (var one in GameData.instance.LotteryExchanges) {
			var go = NGUITools.AddChild(table.gameObject, equipTalentItem);
			prizes.Add(go);
			var ele = go.GetComponent<ExchangePrizeItem>();
			StartCoroutine(ele.RenderTask(one.Value));
		}
		table.Reposition();
	}
	
	public void OnDisable(){
		for (int i = 0; i < prizes.Count; i++) {
			Destroy(prizes[i]);
		}
		prizes.Clear();
	}
	

}
