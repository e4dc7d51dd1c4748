/*
 * Turns local combat and room actions into commands. Shots, grenade blasts and falls are scored
 * here against VirtualServer records, reported through ClientManager, and then settled by Kill,
 * which marks deaths and credits the killer. Each of these four paths filters out protected
 * targets, builds TargetDamage entries, reports them and only then applies kills. Room actions go
 * to RoomServer when Status.online is set, and otherwise to ClientManager, FightServer or
 * RangeServer.
 */
using UnityEngine;
using System.Collections.Generic;
using client;
using client.data;
using com.syvanex.gclient;
using com.syvanex.fight;
using com.syvanex.generial;
using com.syvanex.user;
using com.syvanex.data;

/// <summary>
/// 指挥官系统。负责发送客户端命令
/// </summary>
public static class Commander
{	
	static public void Shoot(int shooterid, Vector3 from, Vector3 dir, List<TargetHit> targets)
	{
		// During VirtualServer.InvalidPeriod the shot is dropped: nothing is reported and no
		// damage is applied.
		if (VirtualServer.InvalidPeriod) return;

		ShootDamage shootDamage = new ShootDamage();
		shootDamage.position = BeanConverter.toBean(from);
		shootDamage.dir = BeanConverter.toDirBean(dir);
		shootDamage.targets = new List<TargetDamage>();
		if (targets != null)
		{
			foreach (TargetHit target in targets)
			{
				// Targets that AvoidDamaged protects, and targets with no PlayerData, are left out
				// of both the report and Kill.
				if (VirtualServer.AvoidDamaged(target.targetid)) continue;

				PlayerData targetData = DataPool.GetPlayerData(target.targetid);
				if (targetData != null)
				{
					TargetDamage tg = DamagerTarget(shooterid,targetData, target);
					shootDamage.targets.Add(tg);
				}
			}
		}

		ClientManager.Shoot(shooterid, shootDamage);
		Kill(shooterid, shootDamage.targets);
	}
	
	/// <summary>
	/// Derives armor damage and HP damage for one hit. Example: damage 40, body coefficient 1, AC
	/// 10, armor coefficients 0.5 and 0.25 give armor damage 20 and HP damage 10. Since 20 exceeds
	/// the 10 AC, per is 0.5, armor damage becomes 10, and HP damage becomes 10*0.5 + 0.5*40*1 =
	/// 25. The part of the hit the armor could not absorb lands at the body coefficient.
	/// </summary>
	static TargetDamage DamagerTarget(int shooterid, PlayerData targetData, TargetHit target)
	{
		AttackProperty ap = VirtualServer.GetAttackProperty(shooterid, target.sd); //算人物的属性攻击

		//body damage coefficient //不同位置的伤害系数
		DamageCoefficient dc = GameData.instance.GetCoefficient(target.hitpart);
		float bodyC = dc == null ? 1 : dc.Coefficient;
		//armor coefficient
		float acC = bodyC;
		float hpC = bodyC;
		bool hasAC = targetData.ac > 0;//是否有甲
		Armor ar = GetArmor(targetData, target.hitpart);
		if (ar != null)
		{
			if (hasAC) {
				// Both coefficients start at bodyC and are clamped to 0..bodyC, so penetration can
				// cancel armor but never push past the unarmored multiplier. With no armor item,
				// or with zero AC, both stay at bodyC.
				acC = Mathf.Clamp (acC + ar.acCoefficient * ap.penetration - ar.AcChange, 0, bodyC);
				hpC = Mathf.Clamp (hpC + ar.hpCoefficient * ap.penetration - ar.DamageChange, 0, bodyC);
			}
		}

		//calculate damage
		int damage = (int)(ap.damage * acC);//对甲的损坏值
		float hpdamage = ap.damage * hpC;//对人物的伤害值
		if (hasAC)//如果有甲
		{
			int a1 = targetData.ac-damage;
			if (a1 < 0)
			{//如果为负数
                // This is reached only when damage exceeds a positive AC, so the divisor is
                // nonzero. per is the share of the hit that the remaining armor absorbs.
                float per = (float)targetData.ac / damage;
				damage = targetData.ac;
				hpdamage = hpdamage * per + (1 - per) * ap.damage * bodyC;
			}
		}

        if (DataPool.IsHero(targetData.roleid) && FightServer.Instance != null)
        {
            // Only hits on the hero are scaled, and only the HP part. Armor damage keeps its
            // value.
            hpdamage *= FightServer.Instance.DamageRate;
        }

		return new TargetDamage(target.targetid, hpdamage, damage, 0, target.hitpart, target.hitpos, target.targetpos, target.sd);
	}
	
	static public void MultiShoot(int shooterid, List<ShootHit> hits)
	{
		if (VirtualServer.InvalidPeriod) return;

		List<ShootDamage> shoots = new List<ShootDamage>();
		if(hits!=null) {
			foreach(ShootHit hit in hits) {
				// Every hit yields one ShootDamage, even one with no targets, so shoots matches
				// hits entry for entry.
				ShootDamage shoot = new ShootDamage(hit.position, 
				                                    hit.dir, 
				                                    new List<TargetDamage>()
				                                   );
				if(hit.targets!=null) {
					foreach(TargetHit target in hit.targets) {
                        if (VirtualServer.AvoidDamaged(target.targetid)) continue;

						PlayerData targetData = DataPool.GetPlayerData(target.targetid);
						if(targetData!=null) {
							TargetDamage tg = DamagerTarget(shooterid, targetData, target);
							shoot.targets.Add(tg);
						}
					}
				}
				
				shoots.Add(shoot);
			}
		}
		ClientManager.MultiShoot(shooterid, shoots);
		MultiKill(shooterid, shoots);
	}
	
	static public void ChangeWeapon(int roleid, int weaponpos, int bulletnum)
	{
		ClientManager.WeaponChange(roleid, weaponpos, bulletnum);

		// Kill falls back to this record's weaponid when it is given no weapon id, so the record
		// copies the weapon from PlayerData after the change is reported.
		PlayerRecord r = VirtualServer.Get(roleid);
		if (r == null) return;
		PlayerData d = DataPool.GetPlayerData(roleid);
		if (d != null)
		{
			r.weaponid = d.weaponid;
		}
	}

    static public void ThrowGrenade(int shooterid, Vector3 from, Vector3 speed, int grenadeid)
	{
        int serial = FightServer.Instance.Serial;
        ScGrenadeThrow data = new ScGrenadeThrow(shooterid, BeanConverter.toBean(from), BeanConverter.toBean(speed), grenadeid, serial);

		ClientManager.GrenadeThrow(data);
	}
	
	static public void ExplodeGrenade(int shooterid, Vector3 from, int grenadeid, int serial)
	{
		// A hero thrower adds the talent bonus flat to every target's damage. Other throwers add
		// 0.
		int acc = DataPool.IsHero(shooterid) ? TalentManager.GrenaderAcc : 0;

		List<TargetDamage> targets = new List<TargetDamage>();
		
		Grenade grenade = GameData.instance.GetGrenade(grenadeid);
		Collider[] cols = Physics.OverlapSphere(from, (float)grenade.blastRange, 2097408);
		// Colliders are resolved to the Warrior on their root object. checks keeps a Warrior with
		// several colliders from being hit more than once.
		Dictionary<Warrior, int> checks = new Dictionary<Warrior, int>();
		foreach(Collider col in cols) {
			GameObject root = NGUITools.GetRoot(col.gameObject);
			Warrior player = root.GetComponent<Warrior>();
			if (player != null)
			{
				if (checks.ContainsKey(player)) continue;
				checks.Add (player, 1);

				if (VirtualServer.AvoidDamaged(player.roleid)) continue;

				// The shooter-aware overload can also exclude a target relative to this thrower.
				if (VirtualServer.AvoidDamaged(player.roleid, shooterid)) continue;
				
				Vector3 pos = player.trans.position;
				float distance = Vector3.Distance(from, pos);
				int dmg = VirtualServer.CalcGrenadeDamage(grenade, distance) + acc;
				// Grenade hits carry hit part 2, a zero hit position and the blast distance, with
				// no armor damage.
				TargetDamage t = new TargetDamage(player.roleid, (float)dmg, 0, 0, 2, BeanConverter.toBean(Vector3.zero), BeanConverter.toBean(pos), distance);
				targets.Add(t);
			}
		}
		
		ClientManager.GrenadeExplode(shooterid, grenadeid, serial, from, targets);
		// The grenade id is passed as the kill weapon. An id of 0 would make Kill fall back to the
		// thrower's recorded weapon.
		Kill(shooterid, targets, true, grenadeid);
	}
	
	static public void FillBullet(int shooterid)
	{
		ClientManager.FillBullet(shooterid, DataPool.GetPlayerData(shooterid).weaponpos);
	}
	
	static public void FillBulletStop(int shooterid, int times)
	{
		ClientManager.FillBulletStop(shooterid, DataPool.GetPlayerData(shooterid).weaponpos, times);
	}
	
	static public void Fall(int roleid, float velocity)
	{
		if (VirtualServer.AvoidDamaged(roleid)) return;

		PlayerData data = DataPool.GetPlayerData(roleid);
		if (data == null) return;
		
		// A null result means no fall damage, and nothing is sent.
		TargetDamage t = VirtualServer.GetFallDamage(roleid, velocity);
		if(t==null) return;
		
		List<TargetDamage> targets = new List<TargetDamage>();
		targets.Add(t);
		
		ClientManager.Fall(t);
		// The faller is passed as the killer, so a lethal fall counts as suicide. Weapon -1 avoids
		// the fallback to the recorded weapon, and broadcast false skips the kill sync.
		Kill(roleid, targets, false, -1);
	}
	
	static public void PickWeapon(int roleid, int dropid, Vector3 position)
	{
		if(Status.online)
		{
			RoomServer.Instance.Send(new CsPickupGun(roleid, dropid, BeanConverter.toBean(position)));
		}else{
			ClientManager.PickupItem(roleid, dropid);
		}
	}	
	
	static public void BulletChange(int roleid, int type)
	{
		if(Status.online)
		{
			RoomServer.Instance.Send(new BulletChange(roleid, type));
		}else{
			ClientManager.BulletChange(roleid, type);
		}
	}
	
	static public void ChooseEquipGroup(int group, int actorid)
	{
		if(Status.online)
		{
			// Online, the choice is sent with an empty dictionary. Offline, it is applied only if
			// a FightServer exists.
			RoomServer.Instance.Send(new CsChooseEquip(group, actorid, new Dictionary<int, int>()));
		}else if(FightServer.Instance!=null){
			FightServer.Instance.ChooseEquip(group, actorid);
		}		
	}
	
	static public void Quit(int roleid)
	{
        if (Status.online)
        {
            RoomServer.Instance.Send(new RoleQuit(roleid));
            // The observer flag and room id are read before CurrentRoom.instance.Clear runs.
            if (CurrentRoom.instance.isObserver)
            {
                FightManager.ClearWatch();
                GsServer.Instance.Send(new CsQuitWatchRoom(CurrentRoom.instance.id));
            }
            CurrentRoom.instance.Clear ();
            VoteManager.Destroy();
        }
        else
        {
            CurrentRoom.Reset();
            if (Status.mode == "RangeMode")
            {
                if (RangeServer.Instance != null)
                    RangeServer.Instance.RoleQuit(roleid);
            }
            else
            {
                if (FightServer.Instance != null)
                    FightServer.Instance.RoleQuit(roleid);
            }
        }
	}
	
	static public void Relive(int roleid)
	{
		if(Status.online)
		{
			RoomServer.Instance.Send(new CsRelive());
		}else{
			FightServer.Instance.ReBorn(roleid);
		}
	}
	
	static public void BombOper(int roleid, int oper)
	{
		if(Status.online)
		{
			RoomServer.Instance.Send(new CsBombOper(roleid, oper));
		}else{
			ClientManager.BombOper(roleid, oper);
		}
	}

	static public void Skill(int roleid, int skillid)
	{
		if (Status.online)
		{
			RoomServer.Instance.Send(new CsBioUseSkill(roleid, skillid));
		}else{
			ClientManager.Skill(roleid, skillid);
		}
	}
	
	/// <summary>
	/// Applies HP damage to each target's record, and a Damage result of -1 marks a death. Returns
	/// true if at least one target died; null targets or an unknown killer return false. Kills are
	/// synced only when someone died and broadcast is set. A weaponid of 0 means the killer's
	/// recorded weapon is used.
	/// </summary>
	static bool Kill(int killerid, List<TargetDamage> targets, bool broadcast=true, int weaponid=0)
	{
		if (targets == null) return false;
		PlayerRecord killer = VirtualServer.Get(killerid);
		if (killer == null) return false;
		
		if (weaponid == 0)
			weaponid = killer.weaponid;

		bool isKillerMine = DataPool.IsHero(killerid);
		bool damaged = false;
		foreach(TargetDamage target in targets)
		{
			PlayerRecord record = VirtualServer.Get(target.targetid);
			if(record!=null && record.Damage(target.hpdamage)==-1) {
				if(!damaged)
				{
					damaged = true;
				}
				record.Killed();
				
				bool suicide = killerid == record.roleid;
				if (!suicide) {
					// Self-kills earn no kill credit and no combo, and ClientManager.Kill receives
					// -1 instead of the combo count.
					killer.Kill(record.stars, target.hitpart==1);
				}
				int combodScore = VirtualServer.CalcComboScore(killer.killComb);
				if (!suicide) {
					killer.Combo(combodScore);
				}
				
				// Hit part 1 gives style 2, and any other part gives style 1.
				int style = target.hitpart == 1 ? 2 : 1;
				if (isKillerMine && !suicide)
				{
					ClientManager.MyKill(style, killer.killComb, record.stars, combodScore, record.roleid);

					int chipLifeAcc = TalentManager.ChipLifeAcc;
					// The talent heal applies only to a living hero killer with a positive bonus.
					if (chipLifeAcc > 0 && killer.hp > 0)
					{
						killer.Drain(chipLifeAcc);
						ClientManager.AddHP(killerid, chipLifeAcc, false);
					}
				}
				ClientManager.Kill(target.targetid, killerid, weaponid, style, suicide ? -1 : killer.killComb);
				
				if (!suicide) {
					// firstBlood is a flag shared across the VirtualServer, so message 62 with the
					// killer's name is sent only while the flag is unset.
					if (!VirtualServer.firstBlood) {
						VirtualServer.firstBlood = true;
                        List<string> args = new List<string>();
                        args.Add(killer.name);
						ClientManager.Message(new ScMessage (0, 62, args));//获得一血
					}
				}
				
				// Every killed target, suicide included, is queued to relive.
				FightServer.Instance.WaitRelive(target.targetid);
			}
		}
		
		if(damaged) {
			if(broadcast)
			{
				VirtualServer.SyncKills();
			}
		}
			
		return damaged;
	}
	
	static void MultiKill(int killerid, List<ShootDamage> shoots)
	{
		bool killedsb = false;
		foreach(ShootDamage shoot in shoots)
		{
			// broadcast false stops each shot from syncing on its own; a single sync follows if
			// any shot killed.
			if(Kill(killerid, shoot.targets, false))
				killedsb = true;
		}
		if(killedsb)
			VirtualServer.SyncKills();
	}
	
	static void DropGun(int roleid)
	{
		Warrior warrior = ClientManager.GetPlayer(roleid);
		PlayerData data = DataPool.GetPlayerData(roleid);
		if (warrior != null && data != null && Judger.IsConventionalByID(data.weaponid))
		{
			int dropid = VirtualServer.DropGun(data.weaponid, data.ammoReserve+data.ammoInClip, data.ammoInClip);
			Level.Instance.GunDrop(roleid, dropid, data.weaponid, warrior.trans.position, -1);
		}
	}

	/// <summary>
	/// Maps a hit part to an equip slot: 1 to 31; 2, 3 and 5 to 32; 4 to 33. Any other part leaves
	/// -1, which is passed to GetArmor as is.
	/// </summary>
	static Armor GetArmor(PlayerData data, int hitpart)
	{
		int armorid = -1;
		switch(hitpart)
		{
		case 1:
			armorid = data.GetEquipID(31);//hd
			break;
		case 2:
		case 3:
		case 5:
			armorid = data.GetEquipID(32);//hc
			break;
		case 4:
			armorid = data.GetEquipID(33);//hl
			break;
		}
		return GameData.instance.GetArmor(armorid);
	}
}
