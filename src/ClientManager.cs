using System;
using System.Collections.Generic;
using client;
using client.data;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.generial;
using com.syvanex.gclient;
using gcode;
using UnityEngine;

/// <summary>
/// Applies the events of a match to the scene, whether the room server sends them or the offline
/// Commander and FightServer make them: spawns, shots, kills, rounds, bombs and drops update the
/// DataPool, drive the warriors and raise the events the battle UI listens to. It also keeps the
/// warriors of the match by role id.
/// </summary>
public static class ClientManager
{
    /// <summary>
    /// Seconds the prepare step shows before the spawn.
    /// </summary>
    public const float PrapareAnimLength = 3f;

    /// <summary>
    /// Speed (units per second) a remote shot's hit is delayed by, so it lands after its tracer.
    /// </summary>
    private const float AmmoSpeed = 200f;

    private static readonly Dictionary<int, Warrior> players = new Dictionary<int, Warrior>();
    private static Warrior user;

    private static Vector3 bombPos;
    private static GameObject explosive;
    private static GameObject bombItem;
    private static int rangeEndDelay;

    /// <summary>
    /// Roles under spawn protection.
    /// </summary>
    private static readonly HashSet<int> shielded = new HashSet<int>();

    /// <summary>
    /// A player spawned, died or left: the alive/dead indicators need a refresh.
    /// </summary>
    public static event Action IndicatorChanged;

    /// <summary>
    /// Hunters came into (true) or left the biochem round.
    /// </summary>
    public static event Action<bool> HunterIn;

    /// <summary>
    /// The hero became a hunter.
    /// </summary>
    public static event Action HeroHunterIn;

    static ClientManager()
    {
        EventManager.AddListener(Events.LoadLevelSuccess, OnLevelLoaded);
        FightManager.onFightResult += OnFightResult;
    }

    #region Players

    public static Warrior GetPlayer(int roleid)
    {
        Warrior warrior;
        players.TryGetValue(roleid, out warrior);
        return warrior;
    }

    public static Warrior GetUser()
    {
        return user;
    }

    public static Warrior[] AllPlayers
    {
        get
        {
            Warrior[] all = new Warrior[players.Count];
            players.Values.CopyTo(all, 0);
            return all;
        }
    }

    /// <summary>
    /// Living warriors within a range (squared) of a point that are not of the side given.
    /// </summary>
    public static List<Warrior> RangePlayers(Vector3 pos, float sqrRange, int side)
    {
        List<Warrior> list = new List<Warrior>();
        foreach (Warrior warrior in players.Values)
        {
            if (warrior == null || !warrior.alive || Util.IsSimilar(side, warrior.side))
                continue;
            Vector3 offset = warrior.trans.position - pos;
            if (offset == Vector3.zero || offset.sqrMagnitude > sqrRange)
                continue;
            list.Add(warrior);
        }
        return list;
    }

    /// <summary>
    /// Takes the role's warrior out of the scene at once: a new warrior made next for the role
    /// wakes its own TouchRotator and GamePadInput, which the old one's later OnDestroy would clear.
    /// </summary>
    public static void Remove(int roleid)
    {
        Warrior warrior = GetPlayer(roleid);
        players.Remove(roleid);
        if (warrior == user)
            user = null;
        if (warrior != null)
            Spawner.Destroy(warrior.gameObject, false, true);
    }

    private static void OnIndicatorChanged()
    {
        if (IndicatorChanged != null)
            IndicatorChanged();
    }

    /// <summary>
    /// The nearest living enemy in a fan before the attacker, in reach and not behind a wall: what
    /// a melee swing or a zombie claw hits; null when nobody is there.
    /// </summary>
    public static TargetHit IsAlarmEnemy(Warrior attacker, Vector3 dir, float range, float fanAngle)
    {
        Vector3 origin = attacker.ViewPosition;
        Vector3 flat = new Vector3(dir.x, 0f, dir.z);
        Warrior nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (Warrior warrior in players.Values)
        {
            if (warrior == null || warrior == attacker || !warrior.alive || Util.IsSimilar(attacker.side, warrior.side))
                continue;
            Vector3 offset = warrior.BodyPosition - origin;
            float distance = offset.magnitude;
            if (distance > range || distance >= nearestDistance)
                continue;
            Vector3 flatOffset = new Vector3(offset.x, 0f, offset.z);
            if (flatOffset.sqrMagnitude > 0.0001f && Vector3.Angle(flat, flatOffset) > fanAngle * 0.5f)
                continue;
            if (Physics.Raycast(origin, offset, distance, 1048577))
                continue;
            nearest = warrior;
            nearestDistance = distance;
        }
        if (nearest == null)
            return null;
        Vector3 targetPos = nearest.trans.position;
        return new TargetHit(nearest.roleid, nearestDistance, 2, BeanConverter.toBean(nearest.BodyPosition - targetPos), BeanConverter.toBean(targetPos));
    }

    #endregion

    #region Match flow

    /// <summary>
    /// Enters the battle: the current room's map is loaded (through the loading scene); online the
    /// room server's messages wait until it is there.
    /// </summary>
    public static void LoadLevelAsync(bool online)
    {
        Status.online = online;
        if (online)
            Status.mode = string.Empty;
        BattleManager.Initialize();
        Map map = DataPool.CurrentMap;
        ThreadSyncher.Pause = true;
        Commons.GlobalLevel.SyncLevel = map.resource;
        LevelLoader.Instance.LoadLevel("GameLoading");
    }

    /// <summary>
    /// The map scene is up: a fresh match state, the battle UI, and offline the local server
    /// starts.
    /// </summary>
    private static void OnLevelLoaded(GameEvent e)
    {
        if (Level.Instance == null)
            return;
        players.Clear();
        user = null;
        DataPool.Clear();
        DataPool.HeroID = Status.online ? UserManager.GetUserId() : OfflineData.HeroID;
        Status.Reset();
        ItemLogger.Clear();
        UserData.Reset();
        ExtraData.Reset();
        ExpenseData.Reset();
        explosive = bombItem = null;
        shielded.Clear();
        GameUIFacade.CreateUI();
        ThreadSyncher.Pause = false;
        if (!Status.online)
        {
            if (RangeServer.Instance != null)
                RangeServer.Instance.Connect();
            else if (FightServer.Instance != null)
                FightServer.Instance.Connect();
        }
    }

    /// <summary>
    /// Before the hero (re)spawns: he picks his loadout, or his zombie class in a biochem match,
    /// while the prepare countdown runs.
    /// </summary>
    public static void Prepare(int remaintime = 0)
    {
        Status.PrepareRemainTime = remaintime > 0 ? remaintime : (int)PrapareAnimLength;
        DataPool.ActorLocked = false;
        WindowMgr.Hide("DeathWindow");
        if (DataPool.IsBiochemMode && DataPool.IsHeroZombie)
            GameUIFacade.ShowZombieSelect();
        else
            GameUIFacade.ShowEquip();
        EventManager.Dispatch(BattleEvent.CountDown_Prepare, new CountDown(Status.PrepareRemainTime));
    }

    /// <summary>
    /// A round is about to start: the clock holds at its length.
    /// </summary>
    public static void RoundPrepare(int remaintime = 0)
    {
        Status.Rounding = false;
        if (BattlePanel.Instance != null)
            BattlePanel.Instance.Hide();
        EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(remaintime, CountDownMode.Pause));
    }

    /// <summary>
    /// The round runs for remaintime seconds; notify shows the start banner.
    /// </summary>
    public static void RoundStart(int remaintime, bool notify = false)
    {
        Status.Rounding = true;
        Status.RoundRemainTime = remaintime;
        if (notify && BattlePanel.Instance != null)
            BattlePanel.Instance.GameStart();
        EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(remaintime, CountDownMode.Run));
        EventManager.Dispatch(BattleEvent.Battle_Begin);
    }

    /// <summary>
    /// A round ended with winside (0 a draw); final when it was the match's last.
    /// </summary>
    public static void RoundEnd(int winside, bool final)
    {
        Status.Rounding = false;
        EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(0, CountDownMode.Pause));
        ShowWinner(winside, final);
    }

    private static void ShowWinner(int winside, bool final)
    {
        BattlePanel panel = BattlePanel.Instance;
        if (panel == null)
            return;
        if (DataPool.IsBiochemMode && !final)
        {
            if (winside == 1)
                panel.HumanWin();
            else if (winside == 2)
                panel.ZombieWin();
            else
                panel.RoundDraw();
            return;
        }
        int side = DataPool.HeroSide;
        if (winside == 0)
        {
            if (final) panel.GameDraw(); else panel.RoundDraw();
        }
        else if (winside == side)
        {
            if (final) panel.GameWin(); else panel.RoundWin();
        }
        else
        {
            if (final) panel.GameLose(); else panel.RoundLose();
        }
    }

    /// <summary>
    /// Rounds won by each side.
    /// </summary>
    public static void RoundWin(int policewins, int terristwins)
    {
        Status.PoliceWins = policewins;
        Status.TerristWins = terristwins;
        EventManager.Dispatch(BattleEvent.Data_Score_Both, new ScoreBoth(policewins, terristwins));
    }

    /// <summary>
    /// Kills of each side in the round.
    /// </summary>
    public static void RoundKill(int policekills, int terristkills)
    {
        EventManager.Dispatch(BattleEvent.Data_Score_Both, new ScoreBoth(policekills, terristkills));
    }

    /// <summary>
    /// The match is over: the result shows, then the client leaves for the room's result (online)
    /// or the bot level window with its reward.
    /// </summary>
    public static void FightResult(int winside)
    {
        Status.Rounding = false;
        ShowWinner(winside, true);
        if (Level.Instance != null)
            Level.Instance.DelayReward(Status.online ? 0 : 1);
    }

    /// <summary>
    /// The room server's fight ended with its result.
    /// </summary>
    private static void OnFightResult()
    {
        if (Level.Instance != null && CurrentRoom.fightResult != null)
            FightResult(CurrentRoom.fightResult.winside);
    }

    /// <summary>
    /// The hero died and waits to come back.
    /// </summary>
    public static void WaitRelive(int waittime)
    {
        Status.WaitingRelive = true;
        if (StatePanel.Instance != null)
            StatePanel.Instance.Show();
        GameUIFacade.ShowDeath(waittime);
        EventManager.Dispatch(BattleEvent.CountDown_Dead, new CountDown(waittime));
    }

    /// <summary>
    /// A player left the match; the hero leaving ends it for this client.
    /// </summary>
    public static void RoleQuit(int roleid)
    {
        if (DataPool.IsHero(roleid))
        {
            Leave();
            return;
        }
        Die(roleid);
    }

    /// <summary>
    /// Takes a player out of the match at once (a robot sent home).
    /// </summary>
    public static void Die(int roleid)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        Remove(roleid);
        DataPool.RemovePlayerData(roleid);
        if (data != null)
            EventManager.Dispatch(BattleEvent.Player_Dead, data);
        OnIndicatorChanged();
    }

    /// <summary>
    /// The user was voted out: he leaves the fight.
    /// </summary>
    public static void CloseFight()
    {
        Leave();
    }

    private static void Leave()
    {
        if (Status.online)
        {
            RoomServer.Instance.willClosed = true;
            RoomServer.Instance.Close();
            CurrentRoom.instance.Clear();
        }
        if (Level.Instance != null)
            Level.Instance.DelayReward(-1, 0);
    }

    /// <summary>
    /// The battle is torn down before its scene is left.
    /// </summary>
    public static void Destroy()
    {
        if (Level.Instance != null)
            Level.Instance.disposed = true;
        players.Clear();
        user = null;
        explosive = bombItem = null;
        shielded.Clear();
        ItemLogger.Clear();
        VoteManager.Destroy();
        GameUIFacade.DestroyUI();
        Status.Reset();
    }

    #endregion

    #region Spawns

    /// <summary>
    /// The offline hero's spawn at the posid-th point of his side (-1 any free one), with his
    /// loadout and actor; FightServer hands it to VirtualServer.
    /// </summary>
    public static BornData BornHero(int posid)
    {
        PlayerData data = HeroData();
        Transform point = posid < 0 ? Level.Instance.RandomSpawnPoint(data.side) : Level.Instance.GetSpawnPoint(data.side, posid);
        return MakeBorn(data.roleid, point, HeroActor(), HeroEquips());
    }

    /// <summary>
    /// A robot's spawn; robots fight with the user's loadout.
    /// </summary>
    public static BornData BornRobot(RobotData robot, int posid)
    {
        PlayerData data = DataPool.GetPlayerData(robot.roleid);
        if (data == null)
        {
            data = new PlayerData();
            data.roleid = robot.roleid;
            DataPool.SetPlayerData(data);
        }
        data.name = robot.name;
        data.side = robot.side;
        data.rank = Mathf.Clamp(UserManager.GetRank(), RobotConsts.RankMin, RobotConsts.RankMax);
        DataPool.AddRobot(robot.roleid);
        Transform point = posid < 0 ? Level.Instance.RandomSpawnPoint(robot.side) : Level.Instance.GetSpawnPoint(robot.side, posid);
        BornData bdata = MakeBorn(robot.roleid, point, robot.robotDesc.actorId, HeroEquips());
        bdata.hp = bdata.hpmax = RobotConsts.Life(data.rank);
        bdata.ac = bdata.acmax = RobotConsts.AC(data.rank);
        return bdata;
    }

    /// <summary>
    /// The user steps onto the shooting range.
    /// </summary>
    public static void BornRangeHero()
    {
        PlayerData data = HeroData();
        Transform[] points = Level.Instance.SpawnPoints;
        Transform point = points.Length > 0 ? points[0] : Level.Instance.transform;
        Born(MakeBorn(data.roleid, point, HeroActor(), HeroEquips()));
    }

    private static PlayerData HeroData()
    {
        PlayerData data = DataPool.HeroData;
        if (data == null)
        {
            data = new PlayerData();
            data.roleid = DataPool.HeroID;
            data.side = OfflineData.UserSide;
            data.name = UserManager.UserName;
            data.rank = UserManager.GetRank();
            data.head = UserManager.userInfo != null ? UserManager.userInfo.pro.iconid : 0;
            DataPool.SetPlayerData(data);
        }
        return data;
    }

    private static int HeroActor()
    {
        if (OfflineData.UserModelId >= 0)
            return OfflineData.UserModelId;
        foreach (Role role in CsRoleMgr.instance.humans)
            return role.id;
        return 0;
    }

    private static Dictionary<int, int> HeroEquips()
    {
        int tab = OfflineData.UserEquipId;
        if (tab < 0 || tab >= EquipManager.EquipCount)
            return new Dictionary<int, int>();
        return new Dictionary<int, int>(EquipManager.GetEquip(tab).equipmap);
    }

    /// <summary>
    /// Health is full plus the actor's bonus; armour is what the worn pieces rate.
    /// </summary>
    private static BornData MakeBorn(int roleid, Transform point, int actorid, Dictionary<int, int> equipmap)
    {
        BornData bdata = new BornData();
        bdata.roleid = roleid;
        bdata.pos = point.position;
        bdata.quat = point.rotation;
        bdata.actorid = actorid;
        bdata.equipmap = equipmap;
        Role role = CsRoleMgr.instance.GetRoleById(actorid);
        bdata.hp = bdata.hpmax = RobotConsts.HPFull + (role != null ? role.addHp : 0);
        int ac = 0;
        foreach (KeyValuePair<int, int> pair in equipmap)
        {
            Armor armor = Judger.IsArmor(pair.Key) ? GameData.instance.GetArmor(pair.Value) : null;
            if (armor != null)
                ac += armor.ArmorBar;
        }
        bdata.ac = bdata.acmax = Mathf.Min(ac, RobotConsts.ACmax);
        int tab = OfflineData.UserEquipId;
        bdata.stars = tab >= 0 && tab < EquipManager.EquipCount ? EquipManager.getEquipScore(tab).score : 0;
        return bdata;
    }

    /// <summary>
    /// A spawn, from the room server or the offline server: the player's data is set from it and
    /// Level builds his warrior.
    /// </summary>
    public static void Born(BornData bdata)
    {
        PlayerData data = DataPool.GetPlayerData(bdata.roleid);
        if (data == null)
        {
            data = new PlayerData();
            data.roleid = bdata.roleid;
            BattleSidePlayer player = Status.online ? CurrentRoom.instance.getUserInfo(bdata.roleid) : null;
            if (player != null)
            {
                data.name = player.playerInfo.prop.name;
                data.rank = player.playerInfo.prop.rank;
                data.head = player.playerInfo.prop.iconid;
                data.side = player.playerInfo.side;
            }
            DataPool.SetPlayerData(data);
        }
        data.actorid = bdata.actorid;
        data.pos = bdata.pos;
        data.quat = bdata.quat;
        data.hp = bdata.hp;
        data.hpmax = bdata.hpmax;
        data.ac = bdata.ac;
        data.acmax = bdata.acmax;
        data.sapihp = bdata.sapihp;
        data.star = bdata.stars;
        data.mainbullet = bdata.mainbullet;
        data.minorbullet = bdata.minorbullet;
        data.ShopAmmo = false;
        data.crouched = false;
        data.SetEquips(bdata.equipmap);
        data.Hold(FirstWeapon(data));
        data.joined = true;
        if (Level.Instance != null)
            Level.Instance.Born(data.roleid, DataPool.IsHero(data.roleid), data, Status.online);
        EventManager.Dispatch(BattleEvent.Player_Born, data);
        OnIndicatorChanged();
    }

    /// <summary>
    /// The weapon a spawn holds: the hero's last choice if he still carries it, otherwise the
    /// first slot that has a weapon.
    /// </summary>
    private static int FirstWeapon(PlayerData data)
    {
        if (DataPool.IsHero(data.roleid) && UserData.WeaponID >= 0)
        {
            int pos = Judger.GetWeaponPos(UserData.WeaponID);
            if (data.GetEquipID(pos) == UserData.WeaponID)
                return pos;
        }
        foreach (int pos in PlayerData.WeaponSlots)
        {
            if (data.GetEquipID(pos) != -1)
                return pos;
        }
        return -1;
    }

    /// <summary>
    /// Level built the warrior of a spawn: it is placed, set up for its role (first person for the
    /// hero, robot brain for robots this client runs, online or offline behaviour) and takes its
    /// weapon.
    /// </summary>
    public static void OnRoleCreated(GameObject go, Warrior warrior, bool fps, PlayerData data, bool online)
    {
        Transform trans = go.transform;
        trans.position = data.pos;
        trans.rotation = data.quat;
        go.SetActive(true);
        players[data.roleid] = warrior;
        warrior.Init(data.roleid);

        BaseBehaviour behaviour;
        if (fps)
            behaviour = online ? (BaseBehaviour)Ensure<FPSOnlineBehaviour>(go) : Ensure<FPSOfflineBehaviour>(go);
        else
            behaviour = online ? (BaseBehaviour)Ensure<TPSOnlineBehaviour>(go) : Ensure<TPSOfflineBehaviour>(go);
        behaviour.Init();

        if (DataPool.IsRobot(data.roleid))
        {
            RobotData robot = OfflineData.GetRobot(data.roleid);
            Ensure<Robot>(go).Synch(robot != null ? robot.level : RobotConsts.LevelMin);
            PosSyncherServer synch = go.GetComponent<PosSyncherServer>();
            if (synch != null)
                synch.enabled = online;
        }

        if (fps)
        {
            // The seeker camera gives way first, so the hero's own camera is the main one when he
            // comes back to life.
            user = warrior;
            Status.WaitingRelive = false;
            DataPool.viewid = data.roleid;
            Level.Instance.EnableSeeker(false);
        }
        warrior.PickWeapon(data.weaponid, data.AmmoID, data.ammoReserve, data.ammoInClip);
        warrior.OnRelive();

        if (fps)
        {
            WindowMgr.Hide("DeathWindow");
            if (StatePanel.Instance != null)
                StatePanel.Instance.Hide();
            GameUIFacade.ShowOperation();
            EventManager.Dispatch(BattleEvent.Data_User_All, data);
            EventManager.Dispatch(BattleEvent.UI_Bullet_Change, ShopBullets(data));
            if (Operations.Instance != null)
                Operations.Instance.Refresh();
        }
        if (AvoidDamaging(data.roleid))
            Level.AddShield(trans);
    }

    private static T Ensure<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component != null ? component : go.AddComponent<T>();
    }

    private static bool AvoidDamaging(int roleid)
    {
        return shielded.Contains(roleid);
    }

    /// <summary>
    /// Spawn protection of a role for time seconds (0 or less lifts it): a shield on the body, the
    /// bar on the hero's screen.
    /// </summary>
    public static void AvoidDamage(int roleid, int time)
    {
        Warrior warrior = GetPlayer(roleid);
        if (time > 0)
        {
            shielded.Add(roleid);
            if (warrior != null)
                Level.AddShield(warrior.trans);
        }
        else
        {
            shielded.Remove(roleid);
            if (warrior != null)
                Level.RemoveShield(warrior.trans);
        }
        if (DataPool.IsHero(roleid) && BattlePanel.Instance != null)
            BattlePanel.Instance.Invincible(Mathf.Max(time, 0));
    }

    /// <summary>
    /// The room server hands a robot to a role; the robots of the user are run by this client.
    /// </summary>
    public static void ManageAI(int roleid, int robotid)
    {
        if (!DataPool.IsHero(roleid))
            return;
        DataPool.AddRobot(robotid);
        RoomServer.Instance.Send(new CsAIJoin(CurrentRoom.instance.id, robotid));
    }

    #endregion

    #region Combat

    public static void Shoot(int shooterid, ShootDamage shoot)
    {
        Warrior shooter = GetPlayer(shooterid);
        if (shooter != null && !DataPool.IsRelated(shooterid))
        {
            TPSBehaviour tps = shooter.behaviour as TPSBehaviour;
            if (tps != null)
                tps.ShootAt(shoot);
        }
        Hurt(shooterid, shoot);
    }

    public static void MultiShoot(int shooterid, List<ShootDamage> shoots)
    {
        Warrior shooter = GetPlayer(shooterid);
        if (shooter != null && !DataPool.IsRelated(shooterid))
        {
            TPSBehaviour tps = shooter.behaviour as TPSBehaviour;
            if (tps != null)
                tps.MultiShootAt(shoots);
        }
        foreach (ShootDamage shoot in shoots)
            Hurt(shooterid, shoot);
    }

    private static void Hurt(int shooterid, ShootDamage shoot)
    {
        if (shoot.targets == null)
            return;
        Vector3 from = BeanConverter.toVector3(shoot.position);
        bool remote = !DataPool.IsRelated(shooterid);
        foreach (TargetDamage target in shoot.targets)
        {
            float gap = 0f;
            Warrior warrior = GetPlayer(target.targetid);
            if (remote && warrior != null)
                gap = Vector3.Distance(from, warrior.trans.position) / AmmoSpeed;
            Hurt(shooterid, target, from, gap);
        }
    }

    /// <summary>
    /// A hit lands: health and armour go down, the warrior shows it, the hero's screen tells where
    /// it came from, the shooter's crosshair confirms it, and a robot turns on its attacker.
    /// </summary>
    private static void Hurt(int shooterid, TargetDamage damage, Vector3 from, float gap)
    {
        PlayerData data = DataPool.GetPlayerData(damage.targetid);
        if (data == null || !data.Alive)
            return;
        data.hp = Mathf.Max(0f, data.hp - damage.hpdamage);
        data.ac = Mathf.Max(0, data.ac - damage.acdamage);
        data.sapihp = Mathf.Max(0, data.sapihp - damage.sapihpdamage);

        Warrior warrior = GetPlayer(damage.targetid);
        if (warrior != null)
        {
            warrior.HitBeforeDie = !data.Alive;
            warrior.OnHurt(shooterid, damage, from, gap);
            Robot robot = warrior.GetComponent<Robot>();
            Warrior attacker = GetPlayer(shooterid);
            if (robot != null && attacker != null && attacker != warrior && DataPool.IsRobot(damage.targetid))
                robot.SetTarget(attacker, true);
        }

        if (DataPool.IsHero(damage.targetid))
        {
            EventManager.Dispatch(BattleEvent.Data_User_HpAc, data);
            if (BattlePanel.Instance != null)
            {
                if (damage.hpdamage > 0f)
                    BattlePanel.Instance.Blood();
                if (damage.acdamage > 0)
                    BattlePanel.Instance.Armor();
            }
            if (warrior != null && shooterid != damage.targetid)
            {
                TipInjure tip = new TipInjure();
                tip.dir = AngleAround(warrior.trans, from);
                tip.hitEFX = TipInjure.GetHitEFX(data, damage.hitpart);
                EventManager.Dispatch(BattleEvent.Game_Tip_Injure, tip);
            }
        }
        else if (DataPool.IsHero(shooterid))
        {
            EventManager.Dispatch(BattleEvent.Game_Tip_Hit, Mathf.CeilToInt(damage.hpdamage));
        }
        EventManager.Dispatch(BattleEvent.Player_Injure, data);
    }

    /// <summary>
    /// Degrees clockwise from the body's forward to a point, 0 to 360.
    /// </summary>
    private static float AngleAround(Transform body, Vector3 point)
    {
        Vector3 offset = point - body.position;
        offset.y = 0f;
        Vector3 forward = body.forward;
        forward.y = 0f;
        float angle = Vector3.Angle(forward, offset);
        return Vector3.Cross(forward, offset).y < 0f ? 360f - angle : angle;
    }

    /// <summary>
    /// A player died: his warrior falls, the kill feed shows it.
    /// </summary>
    public static void Kill(int roleid, int killerid, int weaponid, int killtype, int combokill)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data != null)
        {
            data.hp = 0f;
            data.crouched = false;
        }
        if (DataPool.IsHero(roleid))
        {
            DataPool.viewid = killerid;
            if (BombPanel.Instance != null)
                BombPanel.Instance.Hide();
            Status.BombOperating = false;
        }
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null)
            warrior.OnKilled(killerid, killtype);
        EventManager.Dispatch(BattleEvent.Notice_Kill, new KillNotice(roleid, killerid, weaponid, killtype));
        if (data != null)
            EventManager.Dispatch(BattleEvent.Player_Dead, data);
        OnIndicatorChanged();
    }

    /// <summary>
    /// The hero killed someone: the private notice shows how, with the streak and its bonus.
    /// </summary>
    public static void MyKill(int killtype, int combokill, int score, int comboscore, int killedid)
    {
        PrivateKillNotice notice = new PrivateKillNotice();
        PlayerData killed = DataPool.GetPlayerData(killedid);
        PlayerData hero = DataPool.HeroData;
        if (killed != null && killed.IsMatrix)
            notice.killtype = PrivateKillNotice.Type.KillMatrix;
        else if (killed != null && killed.IsHunter)
            notice.killtype = PrivateKillNotice.Type.KillHunter;
        else if (hero != null && Judger.IsMeleeByID(hero.weaponid))
            notice.killtype = PrivateKillNotice.Type.Melee;
        else
            notice.killtype = (PrivateKillNotice.Type)killtype;
        notice.combokill = combokill;
        notice.score = score;
        notice.comboscore = comboscore;
        Status.ScoreRolling = score + comboscore > 0;
        EventManager.Dispatch(BattleEvent.Notice_Private, notice);
    }

    /// <summary>
    /// A player's kills, deaths and score.
    /// </summary>
    public static void Score(int roleid, int kills, int deaths, int score)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data == null)
            return;
        data.killnum = kills;
        data.deathtimes = deaths;
        data.score = score;
        if (DataPool.IsHero(roleid) && !Status.ScoreRolling)
            EventManager.Dispatch(BattleEvent.Data_User_Score, score);
        DataPool.OnKillChanged();
    }

    public static void Fall(TargetDamage damage)
    {
        Warrior warrior = GetPlayer(damage.targetid);
        Hurt(damage.targetid, damage, warrior != null ? warrior.trans.position : Vector3.zero, 0f);
    }

    /// <summary>
    /// Health comes back, up to full; recover is a zombie's regeneration, which shows its effect
    /// (and the hero's heal wait).
    /// </summary>
    public static void AddHP(int roleid, float hp, bool recover)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data == null || !data.Alive)
            return;
        data.hp = Mathf.Min(data.hp + hp, data.hpmax);
        Warrior warrior = GetPlayer(roleid);
        if (recover && warrior != null && data.IsZombie)
        {
            BioProperty bio = data.Property;
            if (!DataPool.IsHero(roleid))
                Level.AddSkillEffect(warrior.trans, "Zombie_Recovery", bio != null ? bio.healWait : 1f);
            else if (bio != null && BattleEvent.HealCD != null)
                BattleEvent.HealCD((int)bio.healWait);
        }
        if (DataPool.IsHero(roleid))
            EventManager.Dispatch(BattleEvent.Data_User_HpAc, data);
        EventManager.Dispatch(BattleEvent.Player_Injure, data);
    }

    public static void GrenadeThrow(ScGrenadeThrow grenade)
    {
        if (DataPool.IsRelated(grenade.roleid))
        {
            // The thrower's own projectile is in flight unnumbered; it takes the throw's serial, so
            // its blast is reported.
            AProjectile projectile = ProjectileLogger.Get(grenade.grenadeid, -1);
            if (projectile != null && projectile.owner != null && projectile.owner.roleid == grenade.roleid)
            {
                ProjectileLogger.Remove(projectile);
                projectile.serial = grenade.serial;
                ProjectileLogger.Push(projectile);
            }
            return;
        }
        Warrior thrower = GetPlayer(grenade.roleid);
        TPSBehaviour tps = thrower != null ? thrower.behaviour as TPSBehaviour : null;
        if (tps != null)
            tps.ThrowGrenadeAt(grenade);
    }

    /// <summary>
    /// A blast hurts the players in it; a flash blinds the hero when he is among them.
    /// </summary>
    public static void GrenadeExplode(int roleid, int grenadeid, int serial, Vector3 pos, List<TargetDamage> targets)
    {
        if (targets == null)
            return;
        Grenade grenade = GameData.instance.GetGrenade(grenadeid);
        foreach (TargetDamage target in targets)
        {
            Hurt(roleid, target, pos, 0f);
            if (grenade != null && grenade.blindTime > 0 && DataPool.IsHero(target.targetid) && Level.Instance != null)
                Level.Instance.AddBlindEffect(grenade.blindTime, 1f);
        }
    }

    #endregion

    #region Weapons and actions

    /// <summary>
    /// A role takes the weapon of a slot in hand.
    /// </summary>
    public static void WeaponChange(int roleid, int weaponpos, int bulletnum)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data == null || data.GetEquipID(weaponpos) == -1)
            return;
        data.Hold(weaponpos);
        Take(roleid, data);
    }

    /// <summary>
    /// A role picked a gun up into a slot, with its ammo; he holds it.
    /// </summary>
    public static void GunChange(int roleid, int weaponpos, int gunid, int bulletnum, int sumbulletnum, int maxbulletnum)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data == null)
            return;
        data.SetEquip(weaponpos, gunid);
        data.SetAmmo(weaponpos, bulletnum, sumbulletnum);
        data.Hold(weaponpos);
        Take(roleid, data);
        if (DataPool.IsHero(roleid))
            EventManager.Dispatch(BattleEvent.Gun_Pick, new ItemPick(weaponpos, gunid));
    }

    /// <summary>
    /// Gives a role a weapon (into its slot, full unless ammo is given) and puts it in his hand.
    /// </summary>
    public static void ChangeWeapon(int roleid, int weaponid, int ammoid, int reserve, int inclip)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        Item item = GameData.instance.getItem(weaponid);
        if (data == null || item == null)
            return;
        data.SetEquip(item.equipPos, weaponid);
        if (reserve >= 0 && inclip >= 0)
            data.SetAmmo(item.equipPos, inclip, reserve);
        data.Hold(item.equipPos);
        Take(roleid, data, ammoid);
        if (DataPool.IsHero(roleid))
            EventManager.Dispatch(BattleEvent.Gun_Pick, new ItemPick(item.equipPos, weaponid));
    }

    private static void Take(int roleid, PlayerData data, int ammoid = -1)
    {
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null)
        {
            warrior.PickWeapon(data.weaponid, ammoid >= 0 ? ammoid : AmmoOf(data), data.ammoReserve, data.ammoInClip);
        }
        if (DataPool.IsHero(roleid))
        {
            EventManager.Dispatch(BattleEvent.Data_User_Equip, data);
            EventManager.Dispatch(BattleEvent.UI_Bullet_Change, ShopBullets(data));
        }
        PlayerRecord record = VirtualServer.Get(roleid);
        if (record != null)
            record.weaponid = data.weaponid;
    }

    /// <summary>
    /// The bullet loaded: the gun's shop bullet when they are in use, else the slot's ammo.
    /// </summary>
    private static int AmmoOf(PlayerData data)
    {
        com.syvanex.data.Gun gun = GameData.instance.GetGun(data.weaponid);
        return data.ShopAmmo && gun != null ? gun.vipAmmo : data.AmmoID;
    }

    private static int ShopBullets(PlayerData data)
    {
        switch (data.weaponpos)
        {
            case 11: return data.mainbullet;
            case 12: return data.minorbullet;
            default: return 0;
        }
    }

    /// <summary>
    /// Loads shop bullets (type 1) or the normal ones (0) into the gun in hand.
    /// </summary>
    public static void BulletChange(int roleid, int type)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data == null)
            return;
        data.ShopAmmo = type != 0 && ShopBullets(data) > 0;
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null && warrior.weapon != null)
            warrior.weapon.ammoid = AmmoOf(data);
        if (DataPool.IsHero(roleid))
        {
            EventManager.Dispatch(BattleEvent.UI_Bullet_Change, ShopBullets(data));
            EventManager.Dispatch(BattleEvent.Data_User_Ammo, data);
        }
    }

    public static void FillBullet(int roleid, int weaponpos)
    {
        Warrior warrior = GetPlayer(roleid);
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (warrior != null && data != null && data.weaponpos == weaponpos)
            warrior.OnFillBullet();
    }

    public static void FillBulletStop(int roleid, int weaponpos, int times)
    {
        Warrior warrior = GetPlayer(roleid);
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (warrior != null && data != null && data.weaponpos == weaponpos)
            warrior.OnFillBulletStop(times);
    }

    /// <summary>
    /// Another client's player stood up (3), crouched (2) or ran dry (4).
    /// </summary>
    public static void Action(int roleid, int action)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data != null && (action == 2 || action == 3))
            data.crouched = action == 2;
        if (DataPool.IsRelated(roleid))
            return;
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null)
            warrior.OnAction(action);
    }

    public static void Jump(int roleid, Vector3 pos, Vector3 speed)
    {
        if (DataPool.IsRelated(roleid))
            return;
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null)
            warrior.OnJump(pos, speed);
    }

    /// <summary>
    /// A zombie uses his skill; the hero's skill button starts its cooldown.
    /// </summary>
    public static void Skill(int roleid, int skillid)
    {
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null)
            warrior.Skill(skillid);
        BioSkill skill = GameData.instance.GetBioSkill(skillid);
        if (DataPool.IsHero(roleid) && skill != null && BattleEvent.SkillCD != null)
            BattleEvent.SkillCD(0, (int)skill.cd);
    }

    /// <summary>
    /// Another client's players moved.
    /// </summary>
    public static void RoleStatusSync(ScRoleStatusSync sync)
    {
        DataPool.SyncServerTime(sync.servertime);
        foreach (KeyValuePair<int, SRoleSync> pair in sync.rolestatuses)
        {
            if (DataPool.IsRelated(pair.Key))
                continue;
            Warrior warrior = GetPlayer(pair.Key);
            if (warrior != null && warrior.cachedPosSyncClient != null)
                warrior.cachedPosSyncClient.HandleRoleStateSync(pair.Value, sync.servertime);
        }
    }

    #endregion

    #region Drops and bomb

    public static void MoneyDrop(int dropid, int money, Vector3 pos, int killerid, int killerside, int timeout)
    {
        if (Level.Instance != null)
            Level.Instance.AddDropItem(ItemType.Gold.ToString(), pos, DropInfo.FromItem(dropid, money, killerid, killerside, timeout));
    }

    public static void DiamondDrop(int dropid, int diamond, Vector3 pos, int killerid, int killerside, int timeout)
    {
        if (Level.Instance != null)
            Level.Instance.AddDropItem(ItemType.Honor.ToString(), pos, DropInfo.FromItem(dropid, diamond, killerid, killerside, timeout));
    }

    /// <summary>
    /// Level placed a drop: it is logged for its pickup; blood gems sparkle for whoever may take
    /// them (the killer's side).
    /// </summary>
    public static void OnDropItemCreated(GameObject item, DropInfo info)
    {
        ItemLogger.Add(info.dropid, item);
        AItemPicker picker = item.GetComponent<AItemPicker>();
        if (picker != null)
        {
            picker.enabled = true;
            picker.SetParams(info);
        }
        ADropHonor honor = item.GetComponent<ADropHonor>();
        if (honor != null)
            honor.Set(info.para, info.doid == DataPool.HeroID || Util.IsSimilar(info.doside, DataPool.HeroSide));
        if (picker != null && picker.type == ItemType.Bomb)
            bombItem = item;
    }

    /// <summary>
    /// Someone took a drop: it leaves the floor; offline a gun goes to the picker with its ammo.
    /// </summary>
    public static void PickupItem(int roleid, int dropid)
    {
        GameObject item = ItemLogger.Remove(dropid);
        if (item != null)
            UnityEngine.Object.Destroy(item);
        int weaponid, total, inClip;
        if (!Status.online && VirtualServer.TakeDrop(dropid, out weaponid, out total, out inClip))
            ChangeWeapon(roleid, weaponid, -1, total - inClip, inClip);
    }

    public static void MyMoney(int money)
    {
        ExtraData.money = money;
        EventManager.Dispatch(BattleEvent.Data_User_Gold, money);
    }

    public static void MyDiamond(int diamond)
    {
        ExtraData.diamond = diamond;
        EventManager.Dispatch(BattleEvent.Data_User_Diamond, diamond);
    }

    /// <summary>
    /// The hero's energy; the bar jumps when it grows and drains slowly when it is spent.
    /// </summary>
    public static void MyEnergy(int energy)
    {
        int mode = energy >= ExtraData.power ? 1 : 0;
        ExtraData.power = energy;
        EventManager.Dispatch(BattleEvent.Data_User_Power, new Energy(energy, DataPool.MaxEnergy, mode, false));
    }

    public static void VIPStatus(int isvip)
    {
        EventManager.Dispatch(BattleEvent.Ammo_Vip, isvip != 0);
    }

    /// <summary>
    /// Bomb operations (CsBombOper.OPER_*): picked up, given up, planting and defusing begun,
    /// cancelled or done.
    /// </summary>
    public static void BombOper(int roleid, int oper)
    {
        bool hero = DataPool.IsHero(roleid);
        Warrior warrior = GetPlayer(roleid);
        BombPanel panel = BombPanel.Instance;
        switch (oper)
        {
            case CsBombOper.OPER_PICKUP:
                Status.BombPicker = roleid;
                Status.BombPicked = hero;
                RemoveBombItem();
                if (hero && panel != null)
                    panel.ShowPortable(true);
                else if (warrior != null && Util.IsSimilar(warrior.side, DataPool.HeroSide))
                    warrior.AttachC4Mark();
                break;
            case CsBombOper.OPER_GIVEUP:
                Status.BombPicker = -1;
                Status.BombPicked = false;
                if (hero && panel != null)
                    panel.Hide();
                if (warrior != null)
                    warrior.RemoveC4Mark();
                break;
            case CsBombOper.OPER_ADDING:
            case CsBombOper.OPER_REMOVE:
                if (hero)
                {
                    Status.BombOperating = true;
                    if (panel != null)
                    {
                        if (oper == CsBombOper.OPER_ADDING)
                            panel.ShowMineProgress(true, (int)AExplosivePad.SetupMaxTime);
                        else
                            panel.ShowDeMineProgress(true, (int)AExplosivePad.SetupMaxTime);
                    }
                }
                break;
            case CsBombOper.OPER_ADDING_CANCEL:
            case CsBombOper.OPER_REMOVE_CANCEL:
                if (hero)
                {
                    Status.BombOperating = false;
                    if (panel != null)
                    {
                        panel.ShowMineProgress(false);
                        panel.ShowDeMineProgress(false);
                    }
                }
                break;
            case CsBombOper.OPER_ADDED:
                Status.BombPlanted = true;
                Status.BombPicked = false;
                Status.BombPicker = -1;
                if (hero)
                    Status.BombOperating = false;
                if (panel != null && hero)
                    panel.Hide();
                if (warrior != null)
                    warrior.RemoveC4Mark();
                if (Level.Instance != null)
                    Level.Instance.AddExplosive();
                GameRule rule = DataPool.CurrentGameRule;
                EventManager.Dispatch(BattleEvent.CountDown_Explosion, new CountDown(rule != null ? rule.boomBlastTime : 0));
                break;
            case CsBombOper.OPER_REMOVED:
                Status.BombPlanted = false;
                if (hero)
                    Status.BombOperating = false;
                if (panel != null)
                    panel.Hide();
                RemoveExplosive();
                EventManager.Dispatch(BattleEvent.CountDown_Explosion, new CountDown(0));
                break;
        }
    }

    /// <summary>
    /// Where the bomb lies: on the floor to be picked up, or planted.
    /// </summary>
    public static void BombPos(Vector3 pos)
    {
        bombPos = pos;
        if (explosive != null)
            explosive.transform.position = pos;
        if (Level.Instance == null)
            return;
        RemoveBombItem();
        DropInfo info = new DropInfo();
        if (Status.BombPlanted)
            info.para = 1;
        Level.Instance.AddDropItem(ItemType.Bomb.ToString(), pos, info);
    }

    /// <summary>
    /// The bomb went off: the blast shows at the bomb and hurts those in it.
    /// </summary>
    public static void BombExplode(int roleid, int grenadeid, List<TargetDamage> targets)
    {
        Status.BombPlanted = false;
        if (Level.Instance != null)
            Level.Instance.AddExplosion(grenadeid, bombPos);
        RemoveExplosive();
        EventManager.Dispatch(BattleEvent.CountDown_Explosion, new CountDown(0));
        if (BattleEvent.NoticeBlow != null && DataPool.IsHero(roleid))
            BattleEvent.NoticeBlow();
        if (targets != null)
        {
            foreach (TargetDamage target in targets)
                Hurt(roleid, target, bombPos, 0f);
        }
    }

    /// <summary>
    /// Level built the planted bomb's model.
    /// </summary>
    public static void OnExplosiveCreated(GameObject bomb)
    {
        if (explosive != null)
            UnityEngine.Object.Destroy(explosive);
        explosive = bomb;
        bomb.transform.position = bombPos;
    }

    private static void RemoveExplosive()
    {
        if (explosive != null)
            UnityEngine.Object.Destroy(explosive);
        explosive = null;
        RemoveBombItem();
    }

    private static void RemoveBombItem()
    {
        if (bombItem != null)
            UnityEngine.Object.Destroy(bombItem);
        bombItem = null;
    }

    #endregion

    #region Shooting range

    /// <summary>
    /// The range run is about to start; delay is how long its result stays before leaving.
    /// </summary>
    public static void RangePrepare(int delay)
    {
        rangeEndDelay = delay;
        Status.Rounding = false;
        EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(RangeServer.Duration, CountDownMode.Pause));
    }

    public static void RangeStart(int duration)
    {
        RoundStart(duration);
    }

    /// <summary>
    /// The run ended: its end shows, and the client leaves once the game server answered its
    /// result (RangeResult).
    /// </summary>
    public static void RangeEnd(RangeStyle style)
    {
        Status.Rounding = false;
        if (BattlePanel.Instance != null)
            BattlePanel.Instance.GameEnd();
    }

    /// <summary>
    /// The game server answered a run's result: after the run's end the client leaves for the
    /// range's score dialog, which shows the answer.
    /// </summary>
    public static void RangeResult()
    {
        if (Level.Instance != null && RangeServer.Instance != null && RangeServer.Instance.RangeStyle != RangeStyle.None)
            Level.Instance.DelayReward(2, rangeEndDelay);
    }

    #endregion

    #region Messages and biochem

    /// <summary>
    /// A server text: type 0 is a public notice, type 1 a board message.
    /// </summary>
    public static void Message(ScMessage message)
    {
        object[] args = message.args == null ? new object[0] : message.args.ToArray();
        if (message.messagetype == 1)
            Callboard.Show(message.textid, args);
        else
            EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(message.textid, args));
    }

    /// <summary>
    /// Reports a player to the game server (CsReport.REASON_*), with what was seen.
    /// </summary>
    public static void Report(int reason, int roleid, string text)
    {
        GsServer.Instance.Send(new com.syvanex.fight.CsReport(reason, roleid, text, CurrentRoom.instance.id));
    }

    /// <summary>
    /// The weapon models the server expects; a different local one ends the match.
    /// </summary>
    public static void Response(ScGunChecksum check)
    {
        Item item = GameData.instance.getItem(check.weaponid);
        if (item != null && (item.resource != check.resource || item.tex != check.tex))
        {
            Report(com.syvanex.fight.CsReport.REASON_GUNCHANGE, UserManager.GetUserId(), check.resource);
            Commander.Quit(DataPool.HeroID);
        }
    }

    /// <summary>
    /// A human was infected and turns zombie (a hunter no longer); the infection's countdown notice is over.
    /// </summary>
    public static void Response(ScBioInfected infected)
    {
        PlayerData data = DataPool.GetPlayerData(infected.roleid);
        if (data != null)
        {
            data.side = 2;
            data.IsHunter = false;
        }
        if (BattleEvent.NoticeBio != null)
            BattleEvent.NoticeBio(-1, 0);
        if (BattleEvent.ZombieChange != null)
            BattleEvent.ZombieChange();
        OnIndicatorChanged();
    }

    /// <summary>
    /// The mother zombie of the round.
    /// </summary>
    public static void Response(ScBioBoss boss)
    {
        PlayerData data = DataPool.GetPlayerData(boss.roleid);
        if (data == null)
            return;
        data.IsMatrix = true;
        data.side = 2;
        Warrior warrior = GetPlayer(boss.roleid);
        if (warrior != null && !DataPool.IsHero(boss.roleid))
            warrior.AttachMatrixMark();
        if (BattleEvent.ZombieChange != null)
            BattleEvent.ZombieChange();
        OnIndicatorChanged();
    }

    /// <summary>
    /// The hunters of the round.
    /// </summary>
    public static void Response(ScBioHero heros)
    {
        DataPool.BioHeros.Clear();
        foreach (int roleid in heros.heros)
        {
            DataPool.BioHeros.Add(roleid);
            PlayerData data = DataPool.GetPlayerData(roleid);
            if (data != null)
                data.IsHunter = true;
            Warrior warrior = GetPlayer(roleid);
            if (warrior != null && !DataPool.IsHero(roleid) && warrior.arsenal != null)
                Level.AddHunterEffect(warrior.arsenal.BoneSpine2);
            if (DataPool.IsHero(roleid) && HeroHunterIn != null)
                HeroHunterIn();
        }
        if (HunterIn != null)
            HunterIn(DataPool.BioHeros.Count > 0);
        OnIndicatorChanged();
    }

    public static void Response(ScBioExp exp)
    {
        PlayerData data = DataPool.GetPlayerData(exp.roleid);
        if (data == null)
            return;
        bool levelUp = false;
        GameRule rule = DataPool.CurrentGameRule;
        if (rule != null)
        {
            int need = data.IsZombie ? rule.zombieExpNeed : rule.humanExpNeed;
            levelUp = need > 0 && exp.exp / need > data.bioExp / need;
        }
        data.bioExp = exp.exp;
        data.star = exp.starscore;
        Warrior warrior = GetPlayer(exp.roleid);
        if (levelUp && warrior != null && Level.Instance != null)
            Level.Instance.AddLvlUpEffect(warrior.trans, data);
        if (BattleEvent.BioExpChange != null)
            BattleEvent.BioExpChange();
    }

    /// <summary>
    /// A human's protect layer; when the hero breaks one, his notice says so.
    /// </summary>
    public static void Response(ScBioProtectLayer layer)
    {
        PlayerData data = DataPool.GetPlayerData(layer.roleid);
        if (data == null)
            return;
        bool broken = layer.protect < data.protect;
        data.protect = layer.protect;
        if (DataPool.IsHero(layer.roleid) && BattleEvent.ProtectionChanged != null)
            BattleEvent.ProtectionChanged();
        if (broken && DataPool.IsHero(layer.attackid))
            EventManager.Dispatch(BattleEvent.Notice_Private, new PrivateKillNotice { killtype = PrivateKillNotice.Type.Shield });
    }

    /// <summary>
    /// The hero's skill request was answered; 0 means it went off.
    /// </summary>
    public static void Response(ScBioUseSkillRes res)
    {
        if (res.result == 0)
            Skill(DataPool.HeroID, res.skillid);
    }

    public static void Response(ScBioUseSkillBrd brd)
    {
        if (!DataPool.IsHero(brd.roleid))
            Skill(brd.roleid, brd.skillid);
    }

    /// <summary>
    /// A human knifed a zombie to death: the hero who did it gets the melee notice.
    /// </summary>
    public static void Response(ScBioKnifeKill kill)
    {
        if (DataPool.IsHero(kill.roleid))
            EventManager.Dispatch(BattleEvent.Notice_Private, new PrivateKillNotice { killtype = PrivateKillNotice.Type.Melee, combokill = 1 });
    }

    /// <summary>
    /// The zombie took the most damage of the round.
    /// </summary>
    public static void Response(ScBioAccDamage damage)
    {
        if (DataPool.IsHero(damage.roleid))
            EventManager.Dispatch(BattleEvent.Notice_Private, new PrivateKillNotice { killtype = PrivateKillNotice.Type.Blow });
    }

    /// <summary>
    /// A box of antidote for zombies lies on the floor.
    /// </summary>
    public static void Response(ScBioBoxDrop drop)
    {
        DropInfo info = new DropInfo();
        info.dropid = drop.dropid;
        if (Level.Instance != null)
            Level.Instance.AddDropItem(ACache.BiochemBox, BeanConverter.toVector3(drop.pos), info);
    }

    /// <summary>
    /// A box of ammo for humans lies on the floor.
    /// </summary>
    public static void Response(ScBioBulletBoxDrop drop)
    {
        DropInfo info = new DropInfo();
        info.dropid = drop.dropid;
        if (Level.Instance != null)
            Level.Instance.AddDropItem(ACache.AmmoBox, BeanConverter.toVector3(drop.pos), info);
    }

    #endregion
}
