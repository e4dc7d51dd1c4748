/*
 * Picks one of four intro panels to show after a battle and sends its detail button to the
 * matching screen. OnEnable stores the choice in activeObj: the card intro when no week or month
 * card is running, otherwise the grenade or bullet intro when the package lacks such items, and
 * the advert intro as the fallback. OnDetail reads activeObj after hiding the dialog, so the
 * choice made on enable decides where the player goes.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;

public class PostWarRecommender : Dialog {
	public GameObject cardIntro;
	public GameObject cardClose;
	public GameObject cardDetail;
	public GameObject grenadeIntro;
	public GameObject grenadeClose;
	public GameObject grenadeDetail;
	public GameObject bulletIntro;
	public GameObject bulletClose;
	public GameObject bulletDetail;
    public GameObject adverIntro;
    public GameObject adverClose;
    public GameObject adverDetail;

	/// <summary>
	/// Panel chosen in OnEnable; OnDetail compares it by reference with the four intro objects and
	/// clears it afterwards.
	/// </summary>
	GameObject activeObj;

	public override void Awake ()
	{
		UIEventListener.Get (cardClose).onClick += this.OnClose;
		UIEventListener.Get (grenadeClose).onClick += this.OnClose;
		UIEventListener.Get (bulletClose).onClick += this.OnClose;
        UIEventListener.Get(adverClose).onClick += this.OnClose;

		UIEventListener.Get (cardDetail).onClick += this.OnDetail;
		UIEventListener.Get (grenadeDetail).onClick += this.OnDetail;
		UIEventListener.Get (bulletDetail).onClick += this.OnDetail;
        UIEventListener.Get(adverDetail).onClick += this.OnDetail;
	}

	public override void OnEnable ()
	{
		base.OnEnable ();

		activeObj = null;
		// Only when all three remaining times are negative; a time of exactly zero on any card
		// skips the card intro.
		if (ActivityManager.leftWeekCardATime () < 0
			&& ActivityManager.leftWeekCardBTime () < 0
			&& ActivityManager.leftMonthCardTime () < 0) {
			activeObj = cardIntro;
		} else {
            Dictionary<int, com.syvanex.item.Item>.KeyCollection keys = DepotManager.packageItems.Keys;
			bool hasGrenade = false;
			bool hasBullet = false;
			// Scans every package item, setting each flag at most once; melee items count as
			// grenades here.
			foreach (int itemId in keys) {
				Item item = GameData.instance.getItem (itemId);
				if (item != null) {
					if (!hasGrenade) {
                        if (item.equipPos == EquipPosition.Grenade || item.equipPos == EquipPosition.Melee) {
							hasGrenade = true;
						}
					}

					if (!hasBullet) {
						Ammo ammo = GameData.instance.GetAmmo (itemId);
						if (ammo != null) {
							// An ammo item counts only if it can be bought with gold or gems,
							// meaning a shop id above zero.
							if (ammo.goldShopId > 0 || ammo.gemShopId > 0) {
								hasBullet = true;
							}
						}
					}
				}
			}
			// The grenade check comes first, so with neither kind owned the grenade intro wins.
			if (!hasGrenade) {
                activeObj = grenadeIntro;
			} else if (!hasBullet) {
                activeObj = bulletIntro;
			}
		}

        if (activeObj == null) {
            activeObj = adverIntro;
        }

		// Exactly one intro stays active, since activeObj is never null here.
		cardIntro.SetActive (cardIntro == activeObj);
		grenadeIntro.SetActive (grenadeIntro == activeObj);
		bulletIntro.SetActive (bulletIntro == activeObj);
        adverIntro.SetActive(adverIntro == activeObj);
	}

	void OnClose(UnityEngine.GameObject go) {
		DialogMgr.Hide (this);
	}
	void OnDetail(UnityEngine.GameObject go) {
		DialogMgr.Hide (this);
		if (activeObj == cardIntro) {
			WindowMgr.LoadWindow ("WeekCardWindow");
		} else if (activeObj == grenadeIntro) {
			ShopWindow window = (ShopWindow)WindowMgr.GetWindow ("ShopWindow");
			window.SetSelectedState (3);
			WindowMgr.Show (window);
		} else if (activeObj == bulletIntro) {
			ShopWindow window = (ShopWindow)WindowMgr.GetWindow ("ShopWindow");
			window.SetSelectedState (4);
			WindowMgr.Show (window);
        } else if (activeObj == adverIntro) {
            ActivityForm window = (ActivityForm)WindowMgr.GetWindow("ActivityForm");
            if (window != null) {
                window.Render(ActivityForm.PanelType.Packs);
                WindowMgr.Show(window);
            }
        }
        activeObj = null;
	}
}
