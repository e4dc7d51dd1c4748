/*
 * Handles the toolbar buttons of the EquipWindow found among its parents: repairing the selected
 * group, buying a new group and turning on drag reordering.
 */
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;

public class EquipToolbar:IToolbar{
	private EquipWindow window;
	
	public override void Awake(){
		base.Awake();
		window = NGUITools.FindInParents<EquipWindow>(gameObject);
	}
	
	public void onRepair(){
		if(window.selectedTab >= 0){
			var equip = EquipManager.GetEquip(window.selectedTab);
			int leftDurableSum = 0;
			// Sums the missing durability over the group, so durability 100 with duration 60 adds
			// 40; the repair runs only if CanRepair accepts that total.
			foreach(var kvp in equip.equipmap){
				// 标号是装备Id
				com.syvanex.item.Item item = DepotManager.GetDynamic(kvp.Value);
				com.syvanex.data.Item metaItem = GameData.instance.getItem(item.id);	
				leftDurableSum += metaItem.durability - item.duration;
			}
			if(UserManager.CanRepair(leftDurableSum)){
				EquipManager.RepairGroup(window.selectedTab);
			}
		}else{
			Callboard.Show(42);
		}
	}
	
	public void onBuySet(){
		// At ten groups no new group is bought and a notice is shown instead.
		if(EquipManager.EquipCount == 10){
			Callboard.Show(350);
			return;
		}
		Price price = GameData.instance.getPrice(1);
		if(UserManager.CanBuy(price, 1)){
			EquipManager.CreateNewEquipTab();
		}
	}
	
	public void onDragOrder() {
		DDRoot.instance.EnableOrder();
	}
}
