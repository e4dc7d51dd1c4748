using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

namespace client.data
{
    /// <summary>
    /// One player of the match as this client knows him: who he is, his spawn, health and armour,
    /// score, the items in his slots and the ammo of each weapon slot.
    /// </summary>
    public class PlayerData
    {
        /// <summary>
        /// Weapon slots in the order the weapon cycle walks them: main, minor, melee, grenade,
        /// flash.
        /// </summary>
        public static readonly int[] WeaponSlots = { 11, 12, 50, 41, 42 };

        public int roleid;
        public int actorid;
        public string name = string.Empty;
        public int side;
        public int rank;
        public int head;
        /// <summary>
        /// Star score, which the blood gems of a kill follow.
        /// </summary>
        public int star;
        public int score;
        public int killnum;
        public int deathtimes;

        public float hp;
        public float hpmax;
        public int ac;
        public int acmax;
        public int sapihp;

        public Vector3 pos;
        public Quaternion quat = Quaternion.identity;

        public int weaponid = -1;
        public int weaponpos = -1;
        public int ammoInClip;
        public int ammoReserve;

        /// <summary>
        /// Shop bullets left for the main and the minor gun, and whether they are loaded.
        /// </summary>
        public int mainbullet;
        public int minorbullet;
        public bool ShopAmmo;

        public bool crouched;
        /// <summary>
        /// Set once the player spawned in this match; a zombie spawning again is resurrected.
        /// </summary>
        public bool joined;

        public int bioExp;
        public int protect;
        public bool IsMatrix;
        public bool IsHunter;

        private readonly Dictionary<int, int> equips = new Dictionary<int, int>();
        private readonly Dictionary<int, int> clips = new Dictionary<int, int>();
        private readonly Dictionary<int, int> reserves = new Dictionary<int, int>();

        public bool Alive
        {
            get { return hp > 0f; }
        }

        public Role RoleInfo
        {
            get { return CsRoleMgr.instance.GetRoleById(actorid); }
        }

        public bool IsZombie
        {
            get
            {
                Role role = RoleInfo;
                return role != null && role.camp == 3;
            }
        }

        /// <summary>
        /// The zombie class of a zombie; null for humans.
        /// </summary>
        public BioProperty Property
        {
            get
            {
                Role role = RoleInfo;
                return role != null && role.camp == 3 ? GameData.instance.GetBioProperty(role.bioProperty) : null;
            }
        }

        public BioSkill Skill
        {
            get
            {
                Role role = RoleInfo;
                return role != null && role.camp == 3 ? GameData.instance.GetBioSkill(role.bioSkill) : null;
            }
        }

        /// <summary>
        /// Run speed the armour takes off. The armour rows carry no slow-down (their speedBar is
        /// only the rating the detail panel shows), so none is taken.
        /// </summary>
        public float ArmorDown
        {
            get { return 0f; }
        }

        /// <summary>
        /// Replaces the slots with an equip map (slot to item id); every weapon slot starts with a
        /// full clip and reserve.
        /// </summary>
        public void SetEquips(Dictionary<int, int> equipmap)
        {
            equips.Clear();
            clips.Clear();
            reserves.Clear();
            if (equipmap != null)
            {
                foreach (KeyValuePair<int, int> pair in equipmap)
                    SetEquip(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Puts an item into a slot, loaded with its full ammo.
        /// </summary>
        public void SetEquip(int pos, int itemid)
        {
            equips[pos] = itemid;
            int clip, reserve;
            FullAmmo(itemid, out clip, out reserve);
            clips[pos] = clip;
            reserves[pos] = reserve;
        }

        public int GetEquipID(int pos)
        {
            int id;
            return equips.TryGetValue(pos, out id) ? id : -1;
        }

        /// <summary>
        /// The weapons carried, as the weapon list shows them.
        /// </summary>
        public BetterList<Item> GetEquipList()
        {
            BetterList<Item> list = new BetterList<Item>();
            foreach (int pos in WeaponSlots)
            {
                Item item = GameData.instance.getItem(GetEquipID(pos));
                if (item != null)
                    list.Add(item);
            }
            return list;
        }

        public int GetAmmoInClip(int pos)
        {
            int n;
            return clips.TryGetValue(pos, out n) ? n : 0;
        }

        public int GetAmmoReserve(int pos)
        {
            int n;
            return reserves.TryGetValue(pos, out n) ? n : 0;
        }

        /// <summary>
        /// Rounds a slot holds in all, loaded and in reserve.
        /// </summary>
        public int GetAmmoNum(int pos)
        {
            return GetAmmoInClip(pos) + GetAmmoReserve(pos);
        }

        public void SetAmmo(int pos, int clip, int reserve)
        {
            clips[pos] = clip;
            reserves[pos] = reserve;
            if (pos == weaponpos)
            {
                ammoInClip = clip;
                ammoReserve = reserve;
            }
        }

        /// <summary>
        /// Takes the weapon of a slot in hand.
        /// </summary>
        public void Hold(int pos)
        {
            weaponpos = pos;
            weaponid = GetEquipID(pos);
            ammoInClip = GetAmmoInClip(pos);
            ammoReserve = GetAmmoReserve(pos);
        }

        /// <summary>
        /// Bullet item in the ammo slot that belongs to the weapon slot (21 for main, 22 for minor);
        /// a grenade is its own.
        /// </summary>
        public int AmmoID
        {
            get { return Judger.IsGrenade(weaponid) ? weaponid : GetEquipID(weaponpos == 12 ? 22 : 21); }
        }

        public bool IsAmmoEmpty
        {
            get { return ammoInClip <= 0 && ammoReserve <= 0; }
        }

        /// <summary>
        /// Ammo is shown for guns and throwables, not for melee weapons.
        /// </summary>
        public bool AmmoVisible
        {
            get { return weaponpos != 50 && !IsZombie; }
        }

        /// <summary>
        /// The reserve a refill gives the gun in hand: its rounds beyond the clip plus what the
        /// carried ammo bags add (the bio rounds in a biochem match).
        /// </summary>
        public int AmmoReserveFull
        {
            get
            {
                int clip, reserve;
                FullAmmo(weaponid, out clip, out reserve);
                return reserve;
            }
        }

        private void FullAmmo(int itemid, out int clip, out int reserve)
        {
            clip = reserve = 0;
            com.syvanex.data.Gun gun = GameData.instance.GetGun(itemid);
            if (gun != null)
            {
                clip = gun.clip;
                reserve = gun.ammo - gun.clip;
                List<int> bags = new List<int>();
                foreach (int id in equips.Values)
                {
                    if (GameData.instance.GetAmmobag(id) != null)
                        bags.Add(id);
                }
                int ammoAdd, ammoBio;
                BuffCounter.GainAmmoAddition(gun, bags, out ammoAdd, out ammoBio);
                reserve += ammoAdd + (DataPool.IsBiochemMode ? ammoBio : 0);
            }
            else if (Judger.IsLauncher(itemid))
            {
                // One grenade per slot and no reserve.
                clip = 1;
            }
        }
    }
}
