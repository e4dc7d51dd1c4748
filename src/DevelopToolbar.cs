/*
 * Opens the slot machine form or the upgrade list window from the toolbar, each only when
 * Deblocker reports that feature as open.
 */
using UnityEngine;

public class DevelopToolbar : IToolbar {
	

	public void onResearch() {
		if(Deblocker.CheckOpen("SlotMachine", true)) {
			FormMgr.Load("SlotForm");
		}
	}
	
	public void onUpgrade() {
		if(Deblocker.CheckOpen("Enhance", true)) {
			WindowMgr.LoadWindow("UpgradeListWindow");
		}
	}
}
