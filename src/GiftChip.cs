/*
 * Fills the icon, name and description for a gift id through GameData.SetGiftDetail and hides the
 * chip when that call returns false.
 */
using com.syvanex.data;

public class GiftChip : UnityEngine.MonoBehaviour {
	public UISprite icon;
	public UILabel nameLabel;
	public UILabel descLabel;
	
	public void SetGift(int giftid) {
		bool ret = GameData.SetGiftDetail(icon, nameLabel, descLabel, giftid);
		gameObject.SetActive(ret);
	}
	
}
