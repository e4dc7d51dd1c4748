/*
 * Adds displayDescription as the click handler of each RoleSelectorItem under the assigned grid,
 * and does nothing when no grid is set.
 */
using UnityEngine;

public class EquipGroupSelector:MonoBehaviour{
	public UIGrid grid;
	public GameObject roleSelectorPrefab;
	public UILabel description;
	
	// Use this for initialization
	public void Awake () {
		if(grid != null){
			var items = grid.GetComponentsInChildren<RoleSelectorItem>();
			foreach(var item in items){
				UIEventListener.Get(item.gameObject).onClick += displayDescription;
			}
			return;
		}
	}
	
	void displayDescription(GameObject sender){
	}

	void render(){
	}
}
