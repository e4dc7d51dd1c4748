/*
 * Works out movement and weapon bonuses for one actor from its subjoin entries. GetSubjoinMap
 * finds the map from the matching player in the current room, or from the depot when the role is a
 * hero. The other methods add up values from the GameData entries each map value points to.
 * GainAmmoAddition instead adds gun bonuses for ammo bags that fit the gun's subtype.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.equip;

public class BuffCounter
{
	public static SubjoinMap GetSubjoinMap(int roleid,int actorid){
		BattleSidePlayer pi = CurrentRoom.instance.getUserInfo(roleid);
		if(pi!=null){
			SubjoinMap subjoin;
			// If the player exists but has no entry for this actor, subjoin is left null and the
			// hero fallback is not tried.
			pi.playerInfo.subjoins.TryGetValue(actorid,out subjoin);
			return subjoin;
		}else if(client.DataPool.IsHero(roleid)){
			Dictionary<int,int> subjoin = DepotManager.GetSubjoin(actorid);
			return new SubjoinMap(subjoin);
		}
		return null;
	}

	public static float GainSubjoinSpeed(SubjoinMap subjoinmap){
		float speed = 0;
		if(subjoinmap!=null){
			if(subjoinmap.subjoins!=null){
				foreach (KeyValuePair<int, int> entry in subjoinmap.subjoins) {
					Subjoin subjoin = GameData.instance.GetSubjoin (entry.Value);
					if (subjoin != null) {
						// Only positive speed bonuses add up; zero or negative ones are skipped.
						if(subjoin.addSpeed > 0){
							speed+=subjoin.addSpeed;
						}
					}
				}
			}
		}
		return speed;
	}

	public static SubjoinGunBuff GainSubjoinGunBuff(int roleid,int actorid){
		SubjoinGunBuff gunBuff = new SubjoinGunBuff();
		SubjoinMap subjoinmap = GetSubjoinMap(roleid,actorid);
		if (subjoinmap != null) {
			if(subjoinmap.subjoins!=null){
				foreach (KeyValuePair<int, int> entry in subjoinmap.subjoins) {
					Subjoin subjoin = GameData.instance.GetSubjoin (entry.Value);
					if (subjoin != null) {
						if(subjoin.takeInTime > 0){
							// A stored time is a percentage of the normal time, so 80 adds 20
							// points of acceleration.
							gunBuff.takeinAcc+=(100-subjoin.takeInTime);
						}

						if(subjoin.reloadTime > 0){
							gunBuff.reloadAcc+=(100-subjoin.reloadTime);
						}
					}
				}
			}
		}
		return gunBuff;
	}

	public static void GainAmmoAddition (Gun gun , IEnumerable<int> ammobags,out int ammoAdd,out int ammoBio){
		ammoAdd = ammoBio = 0;
		Item gunItem = GameData.instance.getItem (gun.id);
		Ammobag ammobag;
		IList<int> gunSubType;
		foreach (int id in ammobags) {
			ammobag = GameData.instance.GetAmmobag(id);
			gunSubType = ammobag.gunSubType;
			// Each bag that fits adds again, so two type-0 bags add gun.ammoAdd twice; other bag
			// types add nothing.
			if(gunSubType.IndexOf(gunItem.subType) != -1){
				if(ammobag.type == 0){
					ammoAdd+=gun.ammoAdd;
				}else if(ammobag.type == 1){
					ammoBio+=gun.ammoBio;
				}
			}
		}
	}
}
