// Plain stand-in of the game's servers: a started room's fight on the room server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using com.syvanex.fight;
using com.syvanex.gclient;
using com.syvanex.io;
using com.syvanex.room;

namespace GameServer
{
    /// <summary>
    /// A fighter: a member of the room (his link and UDP end once he logged in) or a robot the room
    /// asked for, run by the member it is handed to; his record (health, kills, deaths, score), the
    /// loadout, actor and weapon he fights with, his armour, where he was last reported and when he
    /// is due to (re)spawn.
    /// </summary>
    public partial class Fighter
    {
        public int roleid;
        public string name;
        public int side;
        /// <summary>The member's role; null for a robot.</summary>
        public Role role;
        public Octets token;
        public RoomLink link;
        public IPEndPoint udp;
        /// <summary>A robot's member who runs it (0 none yet), and whether his client took it.</summary>
        public int manager;
        public bool joined;
        public readonly PlayerRecord record = new PlayerRecord();
        public int ac;
        public Dictionary<int, int> equips = new Dictionary<int, int>();
        public int actor = -1;
        public int loadout = -1;
        public int weaponpos = -1;
        public int relives;
        public Vec3 pos = new Vec3();
        public Vec4 quat = new Vec4(20000, 0, 0, 0);
        public bool born;
        /// <summary>Server times (ms) of his prepare step and of his spawn; -1 when none is due.</summary>
        public long prepareAt = -1, bornAt = -1;

        public bool Robot => role == null;
    }

    /// <summary>
    /// A started room's fight, one round by its rule: when every member logged in (or the wait for
    /// them ran out) each gets the round's prepare (ScRoundPrepare, ScBornPrepare), then the spawns of
    /// all (ScBorn) and the round's start. It relays each player's actions to all, answers a shot with
    /// the damage its hits do by the tables (FightRules) and the kills they make, brings the dead back
    /// after reliveTime, and ends the round when a side (a player, in free-for-all) reaches the kills
    /// to win, a side is wiped out in a mode without respawns, or the time is up: ScRoundEnd,
    /// ScWinRound and ScFightEnd on the room link, ScSelfFightDetail and ScFightResult from the game
    /// server. A player who quits, or whose link drops, leaves the fight and the room; at its end
    /// all leave the room. Callers hold the lobby's sync.
    /// </summary>
    public partial class Fight
    {
        /// <summary>Seconds of the prepare step before a spawn (the client's prepare countdown).</summary>
        public const int PrepareTime = (int)ClientManager.PrapareAnimLength;

        /// <summary>Seconds the fight waits for its members' logins before it starts with those who came.</summary>
        public const int LoginWait = 15;

        /// <summary>Seconds a dead player waits before he comes back, as in the offline fight.</summary>
        public int reliveTime = 10;

        /// <summary>The round's length in seconds and the kills that win it, from the tables.</summary>
        public int roundTime, killsToWin;

        enum Stage { Waiting, Preparing, Running, Over }

        readonly StandInServer server;
        public readonly Room room;
        readonly FightRules rules;
        readonly List<Fighter> fighters = new List<Fighter>();
        readonly Timer timer;
        readonly long opened;
        Stage stage;
        long prepareEnd, roundEnd, keepAliveAt;
        int grenadeSerial, bornSerial;
        bool firstBlood;

        object Sync => server.lobby.sync;
        int Mode => room.info.gamemode;

        public Fight(StandInServer server, Room room)
        {
            this.server = server;
            this.room = room;
            rules = new FightRules(server.catalog);
            foreach (Member m in room.members)
                fighters.Add(new Fighter { roleid = m.role.id, name = m.role.pro.name, side = m.side, role = m.role, token = m.token });
            foreach (RoomRobot r in room.robots)
            {
                var desc = rules.Robot(r.robotid);
                fighters.Add(new Fighter { roleid = r.robotid, name = r.pro.name, side = r.side, actor = desc != null ? desc.actorId : -1 });
            }
            roundTime = rules.Rule(room.info.levelid)?.roundTime ?? 0;
            killsToWin = rules.KillsToWin(room.info.equiplimitid);
            BioOpen();
            opened = keepAliveAt = server.Now;
            timer = new Timer(_ => { lock (Sync) Tick(); }, null, 100, 100);
        }

        IEnumerable<Fighter> Members => fighters.Where(f => !f.Robot);

        internal Fighter Get(int roleid) => fighters.FirstOrDefault(f => f.roleid == roleid);

        /// <summary>A member of this fight with this token, not logged in yet.</summary>
        public bool Holds(int roleid, Octets token)
        {
            Fighter f = Get(roleid);
            return (f != null && !f.Robot && f.link == null && f.token != null && f.token.Equals(token) && stage != Stage.Over) || Watches(roleid, token);
        }

        public bool Has(int roleid) => Get(roleid) != null;

        /// <summary>Sends to every member logged in.</summary>
        void Tell(xio.Protocol p)
        {
            foreach (Fighter m in Members.ToList())
                m.link?.Send(p);
            See(p);
        }

        void Log(string text) => server.Log("fight " + room.id + ": " + text);

        /// <summary>
        /// A member's login with his token: he is told it went through; a member coming while the
        /// round runs is shown who is there and spawns after the prepare step.
        /// </summary>
        public bool Login(RoomLink link, int roleid)
        {
            if (WatchLogin(link, roleid))
                return true;
            Fighter f = Get(roleid);
            if (f == null || f.Robot || f.link != null || stage == Stage.Over)
                return false;
            f.link = link;
            link.Send(new ScLoginRet(ScLoginRet.JOIN_SUCCESS));
            Log(f.name + " logged in");
            if (stage == Stage.Waiting && Members.All(m => m.link != null))
            {
                Prepare();
            }
            else if (stage == Stage.Preparing)
            {
                link.Send(new ScRoundPrepare(roundTime));
                link.Send(new ScBornPrepare((int)((prepareEnd - server.Now) / 1000)));
            }
            else if (stage == Stage.Running)
            {
                link.Send(new ScRoundPrepare(roundTime));
                ShowRound(link);
                Manage();
                f.prepareAt = server.Now;
            }
            return true;
        }

        /// <summary>One coming while the round runs is shown everyone alive, the time left and the bomb.</summary>
        void ShowRound(RoomLink link)
        {
            foreach (Fighter other in fighters.Where(o => o.born && o.record.alive))
                link.Send(BornOf(other));
            link.Send(new ScRoundStart((int)Math.Max(0, (roundEnd - server.Now) / 1000)));
            BombShow(link);
        }

        /// <summary>The round's prepare step: every member is told, and the robots are handed out.</summary>
        void Prepare()
        {
            stage = Stage.Preparing;
            prepareEnd = server.Now + PrepareTime * 1000;
            Tell(new ScRoundPrepare(roundTime));
            Tell(new ScBornPrepare(PrepareTime));
            Manage();
            Log("prepare: " + string.Join(", ", fighters.Select(f => f.name + " side " + f.side)) + "; " + killsToWin + " kills or " + roundTime + " s");
        }

        /// <summary>Each robot with no member running it goes to the first member logged in.</summary>
        void Manage()
        {
            Fighter manager = Members.FirstOrDefault(m => m.link != null);
            if (manager == null)
                return;
            foreach (Fighter robot in fighters.Where(r => r.Robot && (r.manager == 0 || Get(r.manager) == null)))
            {
                robot.manager = manager.roleid;
                robot.joined = false;
                Tell(new ScManageAI(manager.roleid, robot.roleid));
            }
        }

        void Tick()
        {
            long now = server.Now;
            if (now >= keepAliveAt + (long)(server.settings.KeepAlive * 1000))
            {
                keepAliveAt = now;
                Tell(new KeepAlive());
            }
            switch (stage)
            {
                case Stage.Waiting:
                    if (now >= opened + LoginWait * 1000)
                    {
                        if (Members.Any(m => m.link != null))
                            Prepare();
                        else
                            Finish();
                    }
                    break;
                case Stage.Preparing:
                    if (now >= prepareEnd)
                        Start();
                    break;
                case Stage.Running:
                    foreach (Fighter f in fighters.ToList())
                    {
                        if (f.prepareAt >= 0 && now >= f.prepareAt)
                        {
                            f.prepareAt = -1;
                            f.bornAt = now + PrepareTime * 1000;
                            f.link?.Send(new ScBornPrepare(PrepareTime));
                        }
                        if (f.bornAt >= 0 && now >= f.bornAt)
                            Born(f);
                    }
                    if (now >= roundEnd)
                        TimeOut();
                    BombTick(now);
                    BioTick(now);
                    break;
            }
        }

        /// <summary>The round starts: everyone there spawns and the clock runs.</summary>
        void Start()
        {
            stage = Stage.Running;
            roundEnd = server.Now + roundTime * 1000L;
            foreach (Fighter f in fighters.Where(f => f.Robot ? f.joined : f.link != null).ToList())
                Born(f);
            Tell(new ScRoundStart(roundTime));
            BombStart();
            BioStart();
            WatchStart();
        }

        /// <summary>
        /// A spawn at the point of the fighter's side his place among its fighters gives: a member with his chosen loadout and
        /// actor (else his loadout in use and his side's first actor), a robot with his member's
        /// loadout and the health and armour of that member's rank, as the offline fight spawns them.
        /// </summary>
        void Born(Fighter f)
        {
            f.bornAt = f.prepareAt = -1;
            Fighter manager = f.Robot ? Get(f.manager) : null;
            if (f.Robot && manager == null)
                return;
            Role role = f.Robot ? manager.role : f.role;
            int loadout = !f.Robot && f.loadout >= 0 && f.loadout < role.loadouts.Count ? f.loadout : role.activeLoadout;
            f.equips = new Dictionary<int, int>(role.loadouts[loadout].equipmap);
            int hp;
            if (f.Robot)
            {
                int rank = Math.Max(RobotConsts.RankMin, Math.Min(RobotConsts.RankMax, role.pro.rank));
                hp = RobotConsts.Life(rank);
                f.ac = RobotConsts.AC(rank);
            }
            else
            {
                var actor = rules.Actor(f.actor, f.side);
                f.actor = actor != null ? actor.id : 0;
                hp = rules.Health(actor);
                f.ac = rules.Armor(f.equips);
                BioBorn(f, ref hp);
            }
            if (!f.equips.ContainsKey(f.weaponpos))
                f.weaponpos = client.data.PlayerData.WeaponSlots.FirstOrDefault(pos => f.equips.ContainsKey(pos));
            f.record.roleid = f.roleid;
            f.record.side = f.side;
            f.record.hp = f.record.hpmax = hp;
            f.record.stars = rules.Stars(f.equips.Values);
            f.born = true;
            var points = rules.Spawns(room.info.mapid, f.side);
            if (points.Count > 0)
            {
                var point = points[fighters.Where(o => o.side == f.side).ToList().IndexOf(f) % points.Count];
                f.pos = point.Key;
                f.quat = point.Value;
            }
            Tell(BornOf(f));
            Log(f.name + " spawns on side " + f.side + " with " + hp + " hp, " + f.ac + " armour");
        }

        /// <summary>
        /// The spawn of a fighter as he is now, where he was last; the shop bullets a member has for
        /// his main gun and his pistol come along.
        /// </summary>
        ScBorn BornOf(Fighter f)
        {
            Role role = f.Robot ? Get(f.manager)?.role : f.role;
            return new ScBorn(f.roleid, f.pos, f.quat, f.actor, f.record.hp, f.ac, 0, f.record.stars, f.equips, ++bornSerial,
                ShopBullets(role, f, 11), ShopBullets(role, f, 12), f.record.hpmax, f.ac);
        }

        int ShopBullets(Role role, Fighter f, int pos)
        {
            int gunid;
            if (role == null || !f.equips.TryGetValue(pos, out gunid))
                return 0;
            var gun = server.catalog.Rows<com.syvanex.data.Gun>(typeof(com.syvanex.data.GunMgr)).FirstOrDefault(g => g.id == gunid);
            com.syvanex.item.Item owned;
            return gun != null && role.package.TryGetValue(gun.vipAmmo, out owned) ? owned.subcount : 0;
        }

        /// <summary>The fighter this link speaks for: its member, or a robot the member runs.</summary>
        Fighter Controlled(RoomLink link, int roleid)
        {
            Fighter f = Get(roleid);
            return f != null && (f.roleid == link.roleid || (f.Robot && f.manager == link.roleid)) ? f : null;
        }

        /// <summary>A message of a logged-in member.</summary>
        public void Handle(RoomLink link, xio.Protocol p)
        {
            if (Watching(link, p))
                return;
            Fighter me = Get(link.roleid);
            if (me == null || me.link != link)
                return;
            Fighter f;
            switch (p)
            {
                case CsShoot claw when (f = Live(link, claw.roleid)) != null && Zombie(f):
                    Claw(f, claw.shoot);
                    break;
                case CsShoot shoot when (f = Live(link, shoot.roleid)) != null:
                    ShootDamage damage = Shoot(f, shoot.shoot);
                    Tell(new ScShoot(damage, f.roleid));
                    Kill(f, damage.targets, WeaponOf(f));
                    break;
                case CsMultiShoot multi when (f = Live(link, multi.roleid)) != null:
                    var shots = multi.shoots.Select(hit => Shoot(f, hit)).ToList();
                    Tell(new ScMultiShoot(shots, f.roleid));
                    Kill(f, shots.SelectMany(s => s.targets).ToList(), WeaponOf(f));
                    break;
                case CsAction action when Controlled(link, action.roleid) != null:
                    Tell(new ScAction(action.roleid, action.action));
                    break;
                case CsJump jump when Controlled(link, jump.roleid) != null:
                    Tell(new ScJump(jump.roleid, jump.pos, jump.speed));
                    break;
                case CsFall fall when (f = Live(link, fall.roleid)) != null:
                    float hurt = FightRules.FallDamage(fall.speed);
                    if (hurt <= 0f)
                        break;
                    var landing = new TargetDamage(f.roleid, hurt, 0, 0, 0, new Vec3(), f.pos, 0f);
                    Tell(new ScFall(landing));
                    Kill(f, new List<TargetDamage> { landing }, -1);
                    break;
                case CsFillBullet fill when (f = Controlled(link, fill.roleid)) != null:
                    Tell(new ScFillBullet(f.roleid, f.weaponpos));
                    break;
                case CsFillBulletStop stop when (f = Controlled(link, stop.roleid)) != null:
                    Tell(new ScFillBulletStop(f.roleid, f.weaponpos, stop.finishtimes));
                    break;
                case WeaponChange change when (f = Controlled(link, change.roleid)) != null && f.equips.ContainsKey(change.weaponpos):
                    f.weaponpos = change.weaponpos;
                    Tell(new WeaponChange(f.roleid, change.weaponpos, change.bulletnum));
                    break;
                case BulletChange bullet when Controlled(link, bullet.roleid) != null:
                    Tell(new BulletChange(bullet.roleid, bullet.bullettype));
                    break;
                case CsGrenadeThrow grenade when Live(link, grenade.roleid) != null:
                    Tell(new ScGrenadeThrow(grenade.roleid, grenade.pos, grenade.speed, grenade.grenadeid, ++grenadeSerial));
                    break;
                case CsGrenadeExplode blast when (f = Controlled(link, blast.roleid)) != null && stage == Stage.Running:
                    var targets = Blast(f, blast.pos, blast.grenadeid);
                    Tell(new ScGrenadeExplode(f.roleid, blast.pos, blast.grenadeid, blast.serial, targets));
                    Kill(f, targets, blast.grenadeid);
                    break;
                case CsBombOper oper when (f = Live(link, oper.roleid)) != null:
                    BombOper(f, oper.operate);
                    break;
                case CsBioUseSkill use when (f = Live(link, use.roleid)) != null:
                    UseSkill(f, use.skillid);
                    break;
                case CsChooseEquip choose:
                    if (choose.equipindex >= 0 && choose.equipindex < me.role.loadouts.Count)
                        me.loadout = choose.equipindex;
                    me.actor = choose.actorid;
                    link.Send(new ScChooseEquipRes(choose.equipindex, choose.actorid, new Dictionary<int, int>(me.role.loadouts[me.loadout >= 0 ? me.loadout : me.role.activeLoadout].equipmap)));
                    break;
                case CsRelive _:
                    Relive(me);
                    break;
                case CsAIJoin join when (f = Get(join.roleid)) != null && f.Robot && f.manager == me.roleid:
                    f.joined = true;
                    if (stage == Stage.Running && !f.record.alive && f.bornAt < 0)
                        f.bornAt = server.Now;
                    break;
                case RoleQuit quit when quit.roleid == me.roleid:
                    Quit(me, false);
                    break;
                case com.syvanex.generial.CsPing _:
                    link.Send(new com.syvanex.generial.ScPing(server.Now));
                    break;
            }
        }

        /// <summary>A fighter this link speaks for, alive while the round runs.</summary>
        Fighter Live(RoomLink link, int roleid)
        {
            Fighter f = Controlled(link, roleid);
            return f != null && f.record.alive && stage == Stage.Running ? f : null;
        }

        int WeaponOf(Fighter f)
        {
            int id;
            return f.equips.TryGetValue(f.weaponpos, out id) ? id : -1;
        }

        /// <summary>The damage a shot's hits do to the living they hit, with the weapon in the shooter's hand; the armour hit loses its share.</summary>
        ShootDamage Shoot(Fighter shooter, ShootHit hit)
        {
            var targets = new List<TargetDamage>();
            foreach (TargetHit target in hit.targets ?? new List<TargetHit>())
            {
                Fighter t = Get(target.targetid);
                if (t == null || !t.record.alive)
                    continue;
                TargetDamage damage = BioHit(shooter, t, rules.Damage(WeaponOf(shooter), t.equips, t.ac, target));
                t.ac = Math.Max(0, t.ac - damage.acdamage);
                targets.Add(damage);
                Log(shooter.name + " hits " + t.name + " (part " + target.hitpart + ", " + target.sd.ToString("0.#") + " away) for " + damage.hpdamage.ToString("0.#") + " hp");
            }
            return new ShootDamage(hit.position, hit.dir, targets);
        }

        /// <summary>The blast hurts the living within its range where they were last reported, but not the thrower's team mates; one nobody threw (the bomb) hurts all.</summary>
        List<TargetDamage> Blast(Fighter thrower, Vec3 at, int grenadeid)
        {
            var targets = new List<TargetDamage>();
            foreach (Fighter t in fighters.Where(t => t.record.alive && (thrower == null || t == thrower || t.side != thrower.side || !FightRules.BothSides(Mode))))
            {
                float distance = Distance(t.pos, at);
                int damage = rules.BlastDamage(grenadeid, distance);
                if (damage > 0)
                    targets.Add(new TargetDamage(t.roleid, damage, 0, 0, 2, new Vec3(), t.pos, distance));
            }
            return targets;
        }

        /// <summary>
        /// The hits are taken off the targets' health; each one killed dies, his killer scoring his
        /// stars and the streak's bonus; then everyone hears the scores and the sides' kills, and
        /// the round may be over.
        /// </summary>
        void Kill(Fighter killer, List<TargetDamage> targets, int weaponid)
        {
            var dead = new List<Fighter>();
            foreach (TargetDamage target in targets)
            {
                Fighter victim = Get(target.targetid);
                if (victim != null && victim.record.Damage(target.hpdamage) == -1)
                {
                    Died(victim, killer, weaponid, target.hitpart);
                    dead.Add(victim);
                }
            }
            if (dead.Count == 0)
                return;
            foreach (Fighter f in dead.Concat(new[] { killer }).Distinct())
                Tell(new ScScore(f.roleid, f.record.kills, f.record.deads, f.record.score));
            Tell(new ScRoundKill(SideKills(RoomInfo.SIDE_POLISE), SideKills(RoomInfo.SIDE_TERRIST)));
            CheckEnd();
        }

        void Died(Fighter victim, Fighter killer, int weaponid, int hitpart)
        {
            BombDropped(victim);
            victim.record.Killed();
            bool suicide = victim == killer;
            int combo = 0;
            if (!suicide)
            {
                killer.record.Kill(victim.record.stars, hitpart == 1);
                combo = rules.Combo(room.info.levelid, killer.record.killComb);
                killer.record.Combo(combo);
            }
            int style = hitpart == 1 ? ScKill.SHOOT_HEAD : ScKill.SHOOT_NORMAL;
            Log(victim.name + " killed by " + killer.name + " (" + killer.record.kills + " kills)");
            Tell(new ScKill(victim.roleid, killer.roleid, weaponid, style, suicide ? -1 : killer.record.killComb));
            if (suicide)
                return;
            killer.link?.Send(new ScMyKill(style, killer.record.killComb, victim.record.stars, combo, victim.roleid));
            if (!firstBlood)
            {
                firstBlood = true;
                Tell(new com.syvanex.generial.ScMessage(0, Consts.Battle_First_Kill, new List<string> { killer.name }));
            }
            if (!FightRules.HasRelive(Mode))
                return;
            if (victim.Robot)
            {
                victim.bornAt = server.Now + reliveTime * 1000L;
            }
            else
            {
                victim.prepareAt = server.Now + reliveTime * 1000L;
                victim.link?.Send(new ScWaitRelive(reliveTime));
            }
        }

        /// <summary>A dead member pays for coming back at once (BattleDeath's price, more each time), if he can.</summary>
        void Relive(Fighter me)
        {
            var price = server.catalog.Price(BattleDeath.Reborn_Price_ID);
            if (me.record.alive || stage != Stage.Running || !FightRules.HasRelive(Mode) || price == null)
                return;
            Cost cost = Cost.Of(price, me.relives + 1);
            if (!me.role.CanPay(cost))
                return;
            me.role.Pay(cost);
            me.relives++;
            server.Forward(me.roleid, new com.syvanex.item.ScAcountSync(me.role.gold, me.role.money, me.role.diamond));
            me.prepareAt = server.Now;
        }

        int SideKills(int side) => fighters.Where(f => f.side == side).Sum(f => f.record.kills);

        void CheckEnd()
        {
            if (BioDecides())
                return;
            if (FightRules.BothSides(Mode))
            {
                int police = SideKills(RoomInfo.SIDE_POLISE), terrist = SideKills(RoomInfo.SIDE_TERRIST);
                if (killsToWin > 0 && (police >= killsToWin || terrist >= killsToWin))
                {
                    End(police == terrist ? 0 : police > terrist ? RoomInfo.SIDE_POLISE : RoomInfo.SIDE_TERRIST, 0);
                }
                else if (!FightRules.HasRelive(Mode))
                {
                    bool policeOut = !fighters.Any(f => f.side == RoomInfo.SIDE_POLISE && f.record.alive);
                    bool terristOut = !fighters.Any(f => f.side == RoomInfo.SIDE_TERRIST && f.record.alive);
                    if (BombDecides(policeOut))
                        return;
                    if (policeOut || terristOut)
                        End(policeOut && terristOut ? 0 : policeOut ? RoomInfo.SIDE_TERRIST : RoomInfo.SIDE_POLISE, 0);
                }
                return;
            }
            Fighter top = fighters.OrderByDescending(f => f.record.kills).FirstOrDefault();
            if (top != null && killsToWin > 0 && top.record.kills >= killsToWin)
                End(0, top.roleid);
        }

        /// <summary>The time is up: the side (the player) with more kills wins, as many make a draw.</summary>
        void TimeOut()
        {
            if (BombTimeOut() || BioTimeOut())
                return;
            if (FightRules.BothSides(Mode))
            {
                int police = SideKills(RoomInfo.SIDE_POLISE), terrist = SideKills(RoomInfo.SIDE_TERRIST);
                End(police == terrist ? 0 : police > terrist ? RoomInfo.SIDE_POLISE : RoomInfo.SIDE_TERRIST, 0);
                return;
            }
            var best = fighters.OrderByDescending(f => f.record.kills).Take(2).ToList();
            End(0, best.Count == 1 || (best.Count == 2 && best[0].record.kills > best[1].record.kills) ? best[0].roleid : 0);
        }

        /// <summary>
        /// The round and the fight end: the room link says so and closes on the client's side;
        /// the game server credits each member who fought it his part and gives him the table of everyone's.
        /// </summary>
        void End(int winside, int winrole)
        {
            stage = Stage.Over;
            Log("ends: side " + winside + " wins" + (winrole != 0 ? ", role " + winrole : "") + "; " + string.Join(", ", fighters.Select(f => f.name + " " + f.record.kills + "/" + f.record.deads)));
            Tell(new ScRoundEnd(winside));
            Tell(new ScWinRound(winside == RoomInfo.SIDE_POLISE ? 1 : 0, winside == RoomInfo.SIDE_TERRIST ? 1 : 0));
            Tell(new ScFightEnd());
            var table = fighters.ToDictionary(f => f.roleid, f => new FightResultInfo(f.record.deads, f.record.kills, f.record.score, f.side, rules.BestStar(f.equips.Values)));
            var result = new ScFightResult(room.id, winside, winrole, table);
            foreach (Fighter m in Members.Where(m => m.link != null).ToList())
                Credit(m, winrole != 0 ? m.roleid == winrole : m.side == winside, result);
            WatchEnd(result);
            Finish();
        }

        /// <summary>
        /// A member leaves: everyone (he too) hears it and his robots go to another member. He leaves
        /// the room too (and his team, in a ranked match), as his client does when he quits or, his
        /// link dropped, goes back to the MainUI.
        /// </summary>
        void Quit(Fighter me, bool dropped)
        {
            Log(me.name + (dropped ? "'s link dropped" : " quits"));
            Tell(new RoleQuit(me.roleid));
            BombDropped(me);
            fighters.Remove(me);
            LeaveTeam(me.roleid);
            server.Online(me.roleid)?.LeaveRoom();
            if (!Members.Any(m => m.link != null) && stage != Stage.Waiting)
            {
                Finish();
                return;
            }
            if (stage != Stage.Waiting)
                Manage();
        }

        /// <summary>A member's link closed: he is out of the fight.</summary>
        public void Dropped(RoomLink link)
        {
            if (WatcherDropped(link))
                return;
            Fighter me = Get(link.roleid);
            if (me == null || me.link != link || stage == Stage.Over)
                return;
            me.link = null;
            Quit(me, true);
        }

        /// <summary>The position report of a fighter goes to every other member of the fight.</summary>
        public void Report(CsRoleStatusReport report, IPEndPoint from)
        {
            Fighter f = Get(report.roleid);
            Fighter sender = f == null ? null : f.Robot ? Get(f.manager) : f;
            if (sender == null || sender.link == null)
                return;
            sender.udp = from;
            f.pos = report.status.pos;
            f.quat = report.status.quat;
            long now = server.Now;
            var sync = new ScRoleStatusSync(new Dictionary<int, SRoleSync> { { f.roleid, new SRoleSync(report.status, now) } }, now);
            foreach (Fighter m in Members.Where(m => m != sender && m.udp != null && m.link != null).ToList())
                server.SendUdp(m.udp, sync);
            See(sync);
        }

        /// <summary>
        /// The fight is over (or nobody came): its members leave the room, which closes, and their
        /// teams after a ranked match, as their clients are back in the MainUI with neither.
        /// </summary>
        void Finish()
        {
            stage = Stage.Over;
            timer.Dispose();
            foreach (Member m in room.members.ToList())
            {
                LeaveTeam(m.role.id);
                server.lobby.Leave(m.role.id);
            }
            server.CloseFight(this);
        }

        /// <summary>A member of a ranked match leaves his qualifying team, and his client hears it is dismissed.</summary>
        void LeaveTeam(int roleid)
        {
            if (room.rankType >= 0 && server.lobby.LeaveTeam(roleid) != null)
                server.Forward(roleid, new ScRankDismiss());
        }

        /// <summary>The stand-in stops.</summary>
        public void Close()
        {
            timer.Dispose();
            stage = Stage.Over;
        }
    }
}
