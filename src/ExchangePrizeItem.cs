/*
 * One exchange prize tile. RenderTask records the LotteryExchange and shows its coupon cost. When
 * itemNum is positive it shows an item (name, level tag, loaded texture); otherwise it shows a
 * currency icon and label. Clicking forwards the tile to the open ExchangeDialog for highlighting.
 * The static helpers build a text description of a prize and prefer currency over goods.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class ExchangePrizeItem : MonoBehaviour {

	public UISprite icon;
	public UITexture texture;
	public UILabel label;
	public UILabel score;
	public UISprite levelTag;

	public LotteryExchange lotteryExchange {
		get ;
		private set;
	}

	public void Awake(){
		Judger.GetLevelTag(transform, ref levelTag);
		UIEventListener.Get(gameObject).onClick += OnClicked;
	}

	void OnClicked(GameObject go){
		if (ExchangeDialog.Instance != null){
			ExchangeDialog.Instance.Highlight(this);
		}
	}

	public IEnumerator RenderTask(LotteryExchange lottery){
		yield return 0;
		lotteryExchange = lottery;
		score.text = lottery.coupon.ToString();
		if (lottery.itemNum > 0) {
			icon.gameObject.SetActive(false);
			var item = GameData.instance.getItem(lottery.item);
			// Several items show name and count with no space: item Gem with count 3 gives Gemx3.
			// A single item uses GameData.ItemName instead.
			label.text = lottery.itemNum > 1 ? string.Format("{0}x{1}", item.name, lottery.itemNum) : GameData.ItemName(item, true);
			Judger.SetLevelTag(levelTag, item.levelTag);
			string path = GameData.instance.GetIconPath(item);
			var loader = WindowMgr.current.loader;
			yield return loader.Load(path);
			texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
		} else  {
			GameData.SetIconConceptPrice(icon, label, 0, lottery.honor, lottery.gold, lottery.exp, 0);
			icon.gameObject.SetActive(true);
			// Clears the texture so no item picture stays beside the currency icon.
			texture.mainTexture = null;
		}
	}

	/// <summary>
	/// Checks gold, then honor, then exp, and returns the first positive amount. For example, gold
	/// 0 and honor 50 gives the honor concept name followed by x50. The result is empty when none
	/// is positive.
	/// </summary>
	public static string Currency(LotteryExchange lottery){
		if (lottery.gold > 0) {
			return string.Format("{0}x{1}",TextPool.GetConcept(ConceptIndex.Gold), lottery.gold);
		} else if (lottery.honor > 0) {
			return string.Format("{0}x{1}",TextPool.GetConcept(ConceptIndex.Honor), lottery.honor);
		} else if (lottery.exp > 0) {
			return string.Format("{0}x{1}", TextPool.GetConcept(ConceptIndex.Exp), lottery.exp);
		} else {
			return string.Empty;
		}
	}

	public static string Goods(LotteryExchange lottery){
		if (lottery.itemNum > 0) {
			var item = GameData.instance.getItem(lottery.item);
			return lottery.itemNum == 1 ? item.name : string.Format("{0}x{1}", item.name, lottery.itemNum);
		} else {
			return string.Empty;
		}

	}

	/// <summary>
	/// Falls back to the goods text when no currency amount is positive; if both are empty, the
	/// result is an empty string.
	/// </summary>
	public static string Format(LotteryExchange lottery){
		var str = Currency(lottery);
		return string.IsNullOrEmpty(str) ? Goods(lottery) : str;
	}

}
