/*
 * Shows one equipment group, chosen by tab, as a row of weapon pickers plus two ammo slots. Render
 * reads the group's position-to-id map from EquipManager and fills each picker. It takes each
 * slot's ammo id from the gun at position 11 or 12, then loads and applies all icons. changeEquip
 * later updates a single position. While the component is enabled, package-change events keep the
 * ammo counts on screen current.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.equip;
using com.syvanex.data;
using com.syvanex.item;

public class EquipCarouselItemSlot:MonoBehaviour{
	public EquipPicker[] weaponPickers;
	public GunBulletSlot mainWeaponSlot;
	public GunBulletSlot minorWeaponSlot;
	/// <summary>
	/// Ammo item id of the gun at position 11, or -1 while none is known; onBuyBullet and
	/// onBuySuccess both depend on it.
	/// </summary>
	private int mainWeaponId = -1;
	private int minorWeaponId = -1;
	/// <summary>
	/// Equipment group index handed to EquipManager; -1 until something assigns it.
	/// </summary>
	[HideInInspector]
	public int tab = -1;
	
	// Use this for initialization
	public void Awake () {
		// Every picker click is forwarded to EquipCarousel through the static onPickEquip.
		foreach(EquipPicker weaponPicker in weaponPickers){
			UIEventListener.Get(weaponPicker.gameObject).onClick += onPickEquip;
		}
		UIEventListener.Get(mainWeaponSlot.gameObject).onClick += onBuyBullet;
		UIEventListener.Get(minorWeaponSlot.gameObject).onClick += onBuyBullet;
	}
	
	void OnEnable(){
		// Subscribed in OnEnable and removed in OnDisable, so the static event is not left
		// pointing at a disabled slot.
		DepotManager.onPackageChanged += this.onBuySuccess;
	}
	
	void OnDisable(){
		DepotManager.onPackageChanged -= this.onBuySuccess;
	}
	
	/// <summary>
	/// Scans the changed items for the two tracked ammo ids and copies their subcount into the
	/// matching slot label; other items are ignored.
	/// </summary>
	private void onBuySuccess(System.Collections.Generic.LinkedList<com.syvanex.item.Item> items, int type){
		foreach(com.syvanex.item.Item i in items){
			if(i.id == mainWeaponId){
				mainWeaponSlot.count.text = i.subcount.ToString();
			}
			
			if(i.id == minorWeaponId){
				minorWeaponSlot.count.text = i.subcount.ToString();
			}
		}
	}
	
	private void onBuyBullet(GameObject go){
		// Any sender other than the main slot is treated as the minor slot.
		int buffId = go == mainWeaponSlot.gameObject ? mainWeaponId : minorWeaponId;
		// No ammo is known yet for that slot, so no purchase dialog opens.
		if(buffId == -1){
			return;
		}
		
		PurChangeBullet purchase = (PurChangeBullet)DialogMgr.Load("BulletPurchase");
		purchase.SetBulletId(buffId);
	}
	
	public EquipManager.EquipScore getEquipScore(){
		return EquipManager.getEquipScore(tab);
	}
	
	public void recoverDuration(){
		for(int i=0; i<weaponPickers.Length; i++){
			if(weaponPickers[i].valid){
				weaponPickers[i].RecuverDuration();
			}
		}
	}
	
	public IEnumerator changeEquip(int position, int id){
		// Updates the first picker at this position whose item id resolves; an unknown id makes
		// the loop keep scanning.
		for(int i=0; i<weaponPickers.Length; i++){
			if(weaponPickers[i].position == position){
				var item = GameData.instance.getItem(id);
				if(item == null){
					continue;
				}
				
				weaponPickers[i].SetDataSource(item);
				yield return StartCoroutine(weaponPickers[i].Render());
				break;
			}
		}
		
		// Positions 11 and 12 also drive the ammo slots: the gun's vipAmmo becomes the tracked id,
		// so a gun equipped at 11 re-renders mainWeaponSlot with that ammo.
		if(position == 11){
			var gun = GameData.instance.GetGun(id);
			mainWeaponId = gun.vipAmmo;
			yield return StartCoroutine(mainWeaponSlot.Render(mainWeaponId));
		}
		if(position == 12){
			var gun = GameData.instance.GetGun(id);
			minorWeaponId = gun.vipAmmo;
			yield return StartCoroutine(minorWeaponSlot.Render(minorWeaponId));
		}
	}
	
	public void Reset(int position){
		for(int i=0; i<weaponPickers.Length; i++){
			if(weaponPickers[i].position == position){
				weaponPickers[i].Reset();
				break;
			}
		}
	}
	
	public IEnumerator Render(){
		var equip = EquipManager.GetEquip(this.tab);
		// Cleared first so that ids from a previous tab cannot remain when this group has no gun
		// at 11 or 12.
		mainWeaponId = minorWeaponId = -1;
		for(int i=0; i<weaponPickers.Length; i++){
			int id;
			// A position missing from the group's map leaves that picker untouched.
			if(equip.equipmap.TryGetValue(weaponPickers[i].position, out id)){
				if(weaponPickers[i].position == 11){
					var gun = GameData.instance.GetGun(id);
					mainWeaponId = gun.vipAmmo;
				}else if(weaponPickers[i].position == 12){
					var gun = GameData.instance.GetGun(id);
					minorWeaponId = gun.vipAmmo;
				}
				
				var item = GameData.instance.getItem(id);
				if(item == null){
					continue;
				}
				
				weaponPickers[i].SetDataSource(item);
				weaponPickers[i].RenderGeneralInfo();
			}
		}
		
		// Both ammo ids are required; without them the slot info and all resource loading are
		// skipped.
		if(mainWeaponId == -1 || minorWeaponId == -1){
			Debug.LogError("mainWeapon or minor Weapon is null " + mainWeaponId + "," + minorWeaponId);
			yield break;
		}
		mainWeaponSlot.RenderGeneralInfo(mainWeaponId);
		minorWeaponSlot.RenderGeneralInfo(minorWeaponId);
		
		// Resources load one after another, first for filled pickers and then for both ammo slots,
		// and are applied only after every load finishes.
		for(int i=0; i<weaponPickers.Length; i++){
			if(weaponPickers[i].data != null){
				yield return StartCoroutine(weaponPickers[i].PrepareResource());
			}
		}
		yield return StartCoroutine(mainWeaponSlot.PrepareResources(mainWeaponId));
		yield return StartCoroutine(minorWeaponSlot.PrepareResources(minorWeaponId));
		
		for(int i=0; i<weaponPickers.Length; i++){
			if(weaponPickers[i].data != null){
				weaponPickers[i].RenderPreparedResource();
			}
		}
		mainWeaponSlot.RenderPreparedResources(mainWeaponId);
		minorWeaponSlot.RenderPreparedResources(minorWeaponId);
	}

	static void onPickEquip(GameObject sender){
		EquipCarousel.onEquipPick(sender);
	}
}
