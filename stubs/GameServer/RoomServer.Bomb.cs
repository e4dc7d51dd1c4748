// Plain stand-in of the game's servers: the bomb of a bomb round on the room server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using com.syvanex.data;
using com.syvanex.gclient;
using com.syvanex.generial;
using com.syvanex.room;
using Vec3 = com.syvanex.gclient.Vec3;

namespace GameServer
{
    public partial class FightRules
    {
        /// <summary>The numbers of the map's level data lines of a kind (assets/level/NAME.txt, as the host builds the scene from it).</summary>
        public List<float[]> LevelObjects(int mapid, string kind)
        {
            Map map = catalog.Rows<Map>(typeof(MapMgr)).FirstOrDefault(m => m.id == mapid);
            string path = map == null ? null : Path.Combine(AssetLoader.resourceRoot, "level", map.resource + ".txt");
            if (path == null || !File.Exists(path))
                return new List<float[]>();
            return File.ReadAllLines(path)
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(cells => cells.Length > 1 && cells[0] == kind)
                .Select(cells => cells.Skip(1).Select(c => float.Parse(c, CultureInfo.InvariantCulture)).ToArray())
                .ToList();
        }

        /// <summary>Seconds from planting to the blast (GameRule.boomBlastTime).</summary>
        public int BlastTime(int levelid) => Rule(levelid)?.boomBlastTime ?? 0;
    }

    /// <summary>
    /// The bomb of a bomb round (RoomInfo.MODE_DEMOLITION). It lies at the map's "bomb" point when
    /// the round starts; a terrist who reaches it picks it up (CsBombOper OPER_PICKUP) and drops it
    /// where he dies or leaves. Holding the plant (OPER_ADDING, let go with OPER_ADDING_CANCEL)
    /// inside one of the map's "site" boxes for the pad's set-up time (bombSetup) plants it; it
    /// goes off GameRule.boomBlastTime seconds later, hurting those within the blast of its Grenade
    /// row (Consts.ExplosiveID), and the terrists win the round. A policeman who reaches the planted
    /// bomb defuses it by holding as long (OPER_REMOVE), and the police win; so do they when the
    /// time runs out before it is planted. The players' places are their last reports, which may
    /// lag a little behind them.
    /// </summary>
    public partial class Fight
    {
        /// <summary>How far (units) a player's last report may be from the bomb or a site and still reach it.</summary>
        public const float BombReach = 3f;

        /// <summary>Seconds a plant or a defuse is held: the pad's set-up time, as the client's progress shows it.</summary>
        public float bombSetup = AExplosivePad.SetupMaxTime;

        /// <summary>The bomb's state in a bomb round; null in the other modes.</summary>
        class Bomb
        {
            public Vec3 pos;
            public Fighter carrier, planter, worker;
            public bool planted;
            public int work;
            public long workDone = -1, blastAt = -1;
        }

        Bomb bomb;

        /// <summary>
        /// While the bomb is planted (or going off) a round without respawns is decided by it, or
        /// by the police being wiped out, which the terrists win; true when so.
        /// </summary>
        bool BombDecides(bool policeOut)
        {
            if (bomb == null || !bomb.planted)
                return false;
            if (policeOut)
                End(RoomInfo.SIDE_TERRIST, 0);
            return true;
        }

        /// <summary>The round starts: in a bomb round the bomb lies at its point, else at the terrists' first spawn point.</summary>
        void BombStart()
        {
            if (Mode != RoomInfo.MODE_DEMOLITION)
                return;
            float[] at = rules.LevelObjects(room.info.mapid, "bomb").FirstOrDefault();
            var spawns = rules.Spawns(room.info.mapid, RoomInfo.SIDE_TERRIST);
            bomb = new Bomb { pos = at != null ? new Vec3((short)(at[0] * 100), (short)(at[1] * 100), (short)(at[2] * 100)) : spawns.Count > 0 ? spawns[0].Key : new Vec3() };
            Tell(new ScBombPos(bomb.pos));
            Log("the bomb lies at " + Place(bomb.pos));
        }

        /// <summary>A player coming while the round runs learns who carries the bomb, or where it lies.</summary>
        void BombShow(RoomLink link)
        {
            if (bomb == null)
                return;
            if (bomb.carrier != null)
            {
                link.Send(new ScBombOper(bomb.carrier.roleid, CsBombOper.OPER_PICKUP));
                return;
            }
            if (bomb.planted)
                link.Send(new ScBombOper(bomb.planter.roleid, CsBombOper.OPER_ADDED));
            link.Send(new ScBombPos(bomb.pos));
        }

        /// <summary>A living player's bomb operation, done when the rules let him; else it is ignored.</summary>
        void BombOper(Fighter f, int oper)
        {
            if (bomb == null)
                return;
            switch (oper)
            {
                case CsBombOper.OPER_PICKUP:
                    if (f.side != RoomInfo.SIDE_TERRIST || bomb.carrier != null || bomb.planted || Distance(f.pos, bomb.pos) > BombReach)
                        return;
                    bomb.carrier = f;
                    Tell(new ScBombOper(f.roleid, CsBombOper.OPER_PICKUP));
                    TellSide(f.side, new ScMessage(0, Consts.Explosive_Pick, new List<string> { f.name }));
                    Log(f.name + " picks up the bomb");
                    break;
                case CsBombOper.OPER_ADDING:
                    if (bomb.carrier != f || bomb.worker != null || !InSite(f.pos))
                        return;
                    Work(f, oper);
                    break;
                case CsBombOper.OPER_REMOVE:
                    if (f.side != RoomInfo.SIDE_POLISE || !bomb.planted || bomb.worker != null || Distance(f.pos, bomb.pos) > BombReach)
                        return;
                    Work(f, oper);
                    break;
                case CsBombOper.OPER_ADDING_CANCEL:
                case CsBombOper.OPER_REMOVE_CANCEL:
                    if (bomb.worker == f && bomb.work == oper - 2)
                        StopWork(f.side == RoomInfo.SIDE_TERRIST ? Consts.Explosive_Infuze_Abort : Consts.Explosive_Defuze_Abort);
                    break;
            }
        }

        /// <summary>Planting or defusing begins; it is done after the pad's set-up time unless let go.</summary>
        void Work(Fighter f, int oper)
        {
            bomb.worker = f;
            bomb.work = oper;
            bomb.workDone = server.Now + (long)(bombSetup * 1000);
            Tell(new ScBombOper(f.roleid, oper));
            Log(f.name + (oper == CsBombOper.OPER_ADDING ? " plants" : " defuses") + " the bomb at " + Place(f.pos));
        }

        void StopWork(int textid)
        {
            Fighter f = bomb.worker;
            int cancel = bomb.work + 2;
            bomb.worker = null;
            bomb.workDone = -1;
            Tell(new ScBombOper(f.roleid, cancel));
            f.link?.Send(new ScMessage(0, textid, new List<string> { f.name }));
            Log(f.name + " stops");
        }

        /// <summary>A plant or a defuse comes to its end; a planted bomb goes off when its time is up.</summary>
        void BombTick(long now)
        {
            if (bomb == null || stage != Stage.Running)
                return;
            Fighter f = bomb.worker;
            if (f != null && now >= bomb.workDone)
            {
                bomb.worker = null;
                bomb.workDone = -1;
                if (bomb.work == CsBombOper.OPER_ADDING)
                {
                    bomb.planted = true;
                    bomb.planter = f;
                    bomb.carrier = null;
                    bomb.pos = f.pos;
                    bomb.blastAt = now + rules.BlastTime(room.info.levelid) * 1000L;
                    Tell(new ScBombOper(f.roleid, CsBombOper.OPER_ADDED));
                    Tell(new ScBombPos(bomb.pos));
                    Tell(new ScMessage(0, Consts.Explosive_Infuze, new List<string> { f.name }));
                    Log(f.name + " planted the bomb at " + Place(bomb.pos) + "; it goes off in " + rules.BlastTime(room.info.levelid) + " s");
                }
                else
                {
                    bomb.planted = false;
                    Tell(new ScBombOper(f.roleid, CsBombOper.OPER_REMOVED));
                    Tell(new ScMessage(0, Consts.Explosive_Defuze, new List<string> { f.name }));
                    Log(f.name + " defused the bomb");
                    End(RoomInfo.SIDE_POLISE, 0);
                }
                return;
            }
            if (bomb.planted && now >= bomb.blastAt)
                Blast();
        }

        /// <summary>The bomb goes off: those within its blast are hurt, the planter is credited with the kills, and the terrists win.</summary>
        void Blast()
        {
            var targets = Blast(null, bomb.pos, Consts.ExplosiveID);
            Log("the bomb goes off at " + Place(bomb.pos) + ", hurting " + targets.Count);
            Tell(new ScBombExplode(bomb.planter.roleid, Consts.ExplosiveID, targets));
            Kill(bomb.planter, targets, Consts.ExplosiveID);
            bomb.planted = false;
            if (stage == Stage.Running)
                End(RoomInfo.SIDE_TERRIST, 0);
        }

        /// <summary>A player dies or leaves: the bomb he carried falls where he was, and what he was doing with it stops.</summary>
        void BombDropped(Fighter f)
        {
            if (bomb == null)
                return;
            if (bomb.worker == f)
            {
                bomb.worker = null;
                bomb.workDone = -1;
            }
            if (bomb.carrier != f)
                return;
            bomb.carrier = null;
            bomb.pos = f.pos;
            Tell(new ScBombOper(f.roleid, CsBombOper.OPER_GIVEUP));
            Tell(new ScBombPos(bomb.pos));
            Log(f.name + " drops the bomb at " + Place(bomb.pos));
        }

        /// <summary>The time is up in a bomb round: a planted bomb still has to go off or be defused; else the police win.</summary>
        bool BombTimeOut()
        {
            if (bomb == null)
                return false;
            if (!bomb.planted)
                End(RoomInfo.SIDE_POLISE, 0);
            return true;
        }

        /// <summary>Inside one of the map's bomb sites (their boxes grown by the reach).</summary>
        bool InSite(Vec3 pos)
        {
            float x = pos.x / 100f, y = pos.y / 100f, z = pos.z / 100f;
            return rules.LevelObjects(room.info.mapid, "site").Any(s =>
                Math.Abs(x - s[0]) <= s[3] / 2 + BombReach && Math.Abs(y - s[1]) <= s[4] / 2 + BombReach && Math.Abs(z - s[2]) <= s[5] / 2 + BombReach);
        }

        static float Distance(Vec3 a, Vec3 b)
        {
            float dx = (a.x - b.x) / 100f, dy = (a.y - b.y) / 100f, dz = (a.z - b.z) / 100f;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        static string Place(Vec3 pos) => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", pos.x / 100f, pos.y / 100f, pos.z / 100f);

        void TellSide(int side, xio.Protocol p)
        {
            foreach (Fighter m in Members.Where(m => m.side == side).ToList())
                m.link?.Send(p);
        }
    }
}
