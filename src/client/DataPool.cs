using System;
using System.Collections.Generic;
using client.data;
using com.syvanex.data;
using com.syvanex.generial;
using com.syvanex.room;
using UnityEngine;

namespace client
{
    /// <summary>
    /// The client's state of the match in progress: one PlayerData per role, who the hero is, which
    /// robots this client runs, and the rule, map and reward of the level. ClientManager fills it
    /// from the spawn and fight events; the battle UI reads it.
    /// </summary>
    public static class DataPool
    {
        /// <summary>
        /// Energy that fills the bar; at full a kill drops blood gems.
        /// </summary>
        public const int MaxEnergy = 100;

        private static readonly Dictionary<int, PlayerData> players = new Dictionary<int, PlayerData>();
        private static readonly HashSet<int> robots = new HashSet<int>();

        /// <summary>
        /// Role ids of the hunters of a biochem round, in the order the server named them.
        /// </summary>
        public static readonly List<int> BioHeros = new List<int>();

        /// <summary>
        /// The local user's role: the account's role online, 10000 offline.
        /// </summary>
        public static int HeroID;

        /// <summary>
        /// The role the dead hero watches.
        /// </summary>
        public static int viewid;

        /// <summary>
        /// The zombie class is chosen and can no longer change this round.
        /// </summary>
        public static bool ActorLocked;

        /// <summary>
        /// Round trip of the last ping to the room server, in milliseconds.
        /// </summary>
        public static int rtti;

        /// <summary>
        /// The kill counts changed (hero's or the top one).
        /// </summary>
        public static event Action KillChanged;

        private static float pingTime = -1f;
        private static float serverOffset;

        /// <summary>
        /// Empties the pool for a new match.
        /// </summary>
        public static void Clear()
        {
            players.Clear();
            robots.Clear();
            BioHeros.Clear();
            viewid = 0;
            ActorLocked = false;
            rtti = 0;
            pingTime = -1f;
        }

        public static PlayerData GetPlayerData(int roleid)
        {
            PlayerData data;
            players.TryGetValue(roleid, out data);
            return data;
        }

        /// <summary>
        /// Keeps the player's data; a role seen again gets its entry replaced.
        /// </summary>
        public static void SetPlayerData(PlayerData data)
        {
            players[data.roleid] = data;
        }

        public static void RemovePlayerData(int roleid)
        {
            players.Remove(roleid);
            robots.Remove(roleid);
            BioHeros.Remove(roleid);
        }

        public static PlayerData HeroData
        {
            get { return GetPlayerData(HeroID); }
        }

        /// <summary>
        /// The hero's side; before the hero spawned, the side the room or the offline setup gave.
        /// </summary>
        public static int HeroSide
        {
            get
            {
                PlayerData hero = HeroData;
                if (hero != null)
                    return hero.side;
                return Status.online ? CurrentRoom.instance.selfSide : OfflineData.UserSide;
            }
        }

        public static bool IsHero(int roleid)
        {
            return roleid == HeroID;
        }

        /// <summary>
        /// Robots this client runs: every robot offline, the ones the room server hands over online.
        /// </summary>
        public static bool IsRobot(int roleid)
        {
            return robots.Contains(roleid);
        }

        public static void AddRobot(int roleid)
        {
            robots.Add(roleid);
        }

        /// <summary>
        /// This client decides the role's actions: the hero or a robot it runs.
        /// </summary>
        public static bool IsRelated(int roleid)
        {
            return IsHero(roleid) || IsRobot(roleid);
        }

        public static bool IsAlive(int roleid)
        {
            PlayerData data = GetPlayerData(roleid);
            return data != null && data.Alive;
        }

        public static bool IsZombie(int roleid)
        {
            PlayerData data = GetPlayerData(roleid);
            return data != null && data.IsZombie;
        }

        public static bool IsHeroZombie
        {
            get { return IsZombie(HeroID); }
        }

        public static bool IsMatrix(int roleid)
        {
            PlayerData data = GetPlayerData(roleid);
            return data != null && data.IsMatrix;
        }

        /// <summary>
        /// The hero carries a biochem protect layer.
        /// </summary>
        public static bool IsProtection()
        {
            PlayerData hero = HeroData;
            return hero != null && hero.protect > 0;
        }

        /// <summary>
        /// Records the clip and reserve of the role's weapon in hand; the hero's HUD follows.
        /// </summary>
        public static void AmmoChanged(int roleid, int clip, int reserve)
        {
            PlayerData data = GetPlayerData(roleid);
            if (data == null)
                return;
            data.SetAmmo(data.weaponpos, clip, reserve);
            if (IsHero(roleid))
                EventManager.Dispatch(BattleEvent.Data_User_Ammo, data);
        }

        /// <summary>
        /// The weapon slot after (next) or before the one in hand among the slots the role has a
        /// weapon in, in the order main, minor, melee, grenade, flash; throwables without ammo are
        /// skipped.
        /// </summary>
        public static int FindWeapon(int roleid, bool next)
        {
            PlayerData data = GetPlayerData(roleid);
            if (data == null)
                return -1;
            List<int> slots = new List<int>();
            foreach (int pos in PlayerData.WeaponSlots)
            {
                if (data.GetEquipID(pos) == -1)
                    continue;
                if ((pos == 41 || pos == 42) && data.GetAmmoInClip(pos) <= 0)
                    continue;
                slots.Add(pos);
            }
            if (slots.Count == 0)
                return data.weaponpos;
            int index = slots.IndexOf(data.weaponpos);
            index = index < 0 ? 0 : (index + (next ? 1 : -1) + slots.Count) % slots.Count;
            return slots[index];
        }

        /// <summary>
        /// The players of a side, best score first; joined keeps only those who entered the fight.
        /// In a free-for-all every player is listed whatever side is asked.
        /// </summary>
        public static List<PlayerData> GetPlayerDatas(int side, bool joined = false)
        {
            List<PlayerData> list = new List<PlayerData>();
            foreach (PlayerData data in players.Values)
            {
                if (IsBothSides && data.side != side)
                    continue;
                if (joined && !data.joined)
                    continue;
                list.Add(data);
            }
            list.Sort((a, b) => b.score != a.score ? b.score.CompareTo(a.score) : a.roleid.CompareTo(b.roleid));
            return list;
        }

        public static int GetDeads(int side)
        {
            int deads = 0;
            foreach (PlayerData data in players.Values)
            {
                if (data.side == side && data.joined && !data.Alive)
                    deads++;
            }
            return deads;
        }

        public static int polices
        {
            get { return GetPlayerDatas(1, true).Count; }
        }

        public static int terrists
        {
            get { return GetPlayerDatas(2, true).Count; }
        }

        /// <summary>
        /// Roles the dead hero can watch: living team mates in a two-sided mode, anyone else
        /// otherwise.
        /// </summary>
        public static List<int> NavigablePlayers()
        {
            List<int> list = new List<int>();
            foreach (PlayerData data in players.Values)
            {
                if (IsHero(data.roleid))
                    continue;
                if (IsBothSides && !IsObserver && data.side != HeroSide)
                    continue;
                list.Add(data.roleid);
            }
            list.Sort();
            return list;
        }

        /// <summary>
        /// Living hunters and zombies of a terminator round.
        /// </summary>
        public static void GetTerminators(out int hunters, out int zombies)
        {
            hunters = zombies = 0;
            foreach (PlayerData data in players.Values)
            {
                if (!data.Alive)
                    continue;
                if (data.IsHunter)
                    hunters++;
                else if (data.IsZombie)
                    zombies++;
            }
        }

        public static int SelfKills
        {
            get
            {
                PlayerData hero = HeroData;
                return hero == null ? 0 : hero.killnum;
            }
        }

        public static int TopKills
        {
            get
            {
                int top = 0;
                foreach (PlayerData data in players.Values)
                    top = Mathf.Max(top, data.killnum);
                return top;
            }
        }

        public static void OnKillChanged()
        {
            if (KillChanged != null)
                KillChanged();
        }

        /// <summary>
        /// Players the level expects, for the caches built when it loads.
        /// </summary>
        public static int PlayerCount
        {
            get { return Status.online ? CurrentRoom.instance.players.Count : OfflineData.robots.Count + 1; }
        }

        /// <summary>
        /// The room's rule online; offline the team-match rule of the map played.
        /// </summary>
        public static GameRule CurrentGameRule
        {
            get { return CsGameRuleMgr.instance.getRule(RuleID); }
        }

        public static int RuleID
        {
            get
            {
                CurrentRoom room = CurrentRoom.instance;
                if (room.roomInfo != null)
                    return room.roomInfo.levelid;
                return CsGameRuleMgr.instance.GetGameRuleIdByMap(room.mapid, RoomInfo.MODE_TEAMMATCH);
            }
        }

        public static Map CurrentMap
        {
            get { return CsGameRuleMgr.instance.getMap(CurrentRoom.instance.mapid); }
        }

        public static GameReward CurrentGameReward
        {
            get { return CsGameRuleMgr.instance.getReward(RuleID); }
        }

        /// <summary>
        /// 2 bomb, 4 personal, 6 capture, 8 biochem, 10 terminator ... (RoomInfo.MODE_*).
        /// </summary>
        public static int GameMode
        {
            get
            {
                if (Status.online && CurrentRoom.instance.roomInfo != null)
                    return CurrentRoom.instance.gamemode;
                GameRule rule = RuleID < 0 ? null : CurrentGameRule;
                return rule != null ? rule.gameMode : RoomInfo.MODE_TEAMMATCH;
            }
        }

        public static int EquipLimit
        {
            get { return CurrentRoom.instance.equiplimitid; }
        }

        public static string ModeName
        {
            get { return CsGameRuleMgr.instance.getMode(GameMode).name; }
        }

        /// <summary>
        /// The mode's name, or the name of the weapon rule that limits it.
        /// </summary>
        public static string ModeRule
        {
            get { return EquipCondition.GetModeName(GameMode, EquipLimit); }
        }

        public static bool IsBiochemMode
        {
            get { return Judger.IsBiochemistry(GameMode); }
        }

        public static bool IsBothSides
        {
            get
            {
                int mode = GameMode;
                return mode != RoomInfo.MODE_KILLMATCH && !Judger.IsBiochemistry(mode);
            }
        }

        public static bool IsDarkMode
        {
            get { return GameMode == RoomInfo.MODE_DARK; }
        }

        /// <summary>
        /// A qualifying match, where players cannot vote anyone out.
        /// </summary>
        public static bool IsMatch
        {
            get { return Status.online && RankManager.isRanking(); }
        }

        public static bool IsObserver
        {
            get { return Status.online && CurrentRoom.instance.isObserver; }
        }

        /// <summary>
        /// Dead players come back, except in the round modes where a death lasts the round.
        /// </summary>
        public static bool HasRelive
        {
            get
            {
                int mode = GameMode;
                return mode != RoomInfo.MODE_DEMOLITION && mode != RoomInfo.MODE_ANNIHILATION;
            }
        }

        /// <summary>
        /// Aim assist: always offline, online when the room allows it.
        /// </summary>
        public static bool AutoAiming
        {
            get { return !Status.online || CurrentRoom.instance.isAutioAim; }
        }

        /// <summary>
        /// Asks the room server for a ping; the answer sets rtti.
        /// </summary>
        public static void RefreshRTTI()
        {
            if (Status.online && RoomServer.Instance.IsConnected)
            {
                pingTime = Time.realtimeSinceStartup;
                RoomServer.Instance.Send(new CsPing());
            }
        }

        /// <summary>
        /// The ping came back carrying the server's clock (ms).
        /// </summary>
        public static void OnPing(long servertime)
        {
            if (pingTime >= 0f)
            {
                rtti = (int)((Time.realtimeSinceStartup - pingTime) * 1000f);
                pingTime = -1f;
            }
            SyncServerTime(servertime);
        }

        /// <summary>
        /// Keeps the offset of the server's clock (ms) to the local Time.time.
        /// </summary>
        public static void SyncServerTime(long servertime)
        {
            serverOffset = Time.time - servertime * 0.001f;
        }

        /// <summary>
        /// A server time stamp (ms) on the local Time.time scale.
        /// </summary>
        public static float getLocalTime(long servertime)
        {
            return servertime * 0.001f + serverOffset;
        }
    }
}
