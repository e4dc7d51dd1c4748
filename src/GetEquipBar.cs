/*
 * Offers one more equipment tab for gems. It shows the price when enabled, and on confirm it buys
 * the tab or, when gems fall short, opens the recharge window.
 */
using UnityEngine;

public class GetEquipBar : Dialog {
	public UILabel content;
	
	public override void Awake ()
	{
		base.Awake ();
		content = transform.FindChild ("SkillInfo").GetComponent<UILabel> ();
	}

	/// <summary>
	/// The price of the next tab, looked up by EquipCount + 1.
	/// </summary>
	int NextGroupGem
	{
		get{
			return GameData.instance.GetEquipGroupGem(EquipManager.EquipCount+1);
		}
	}
	
	public void onComfirm()
	{
		if (UserManager.GetGem () >= NextGroupGem) {
			EquipManager.CreateNewEquipTab ();
		} else {
			RechargeManager.ShowRechargeWindow(false);
		}
		DialogMgr.Hide (this, false);
	}
	
	public override void OnEnable ()
	{
		base.OnEnable ();
		if(content != null)
		{
			int gem = NextGroupGem;
			content.text = TextPool.Get(379,gem);
		}
	}
}
