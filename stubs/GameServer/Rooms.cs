// Plain stand-in of the game's servers: the lines, rooms and qualifying teams, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.io;
using com.syvanex.room;

namespace GameServer
{
    /// <summary>
    /// A room: its settings as the client's RoomInfo carries them, its members in the order they
    /// came (the first of them owns the room when its owner leaves), the robots it fights with, and the
    /// kick vote it runs. A ranked room is made by the match queue and listed on no line. The room
    /// server reads what a started room holds: members with their sides and tokens, mode, map, robots.
    /// </summary>
    public class Room
    {
        public int id;
        public int line;
        public int owner;
        public RoomInfo info;
        public string password = string.Empty;
        public bool started;

        /// <summary>The kind of match (eRankType) that made the room; -1 for a room of a line.</summary>
        public int rankType = -1;

        public readonly List<Member> members = new List<Member>();
        public readonly List<RoomRobot> robots = new List<RoomRobot>();

        /// <summary>Roles voted out of the room, who may not join it again.</summary>
        public readonly HashSet<int> votedOut = new HashSet<int>();

        /// <summary>Roles who launched a kick vote in the room; each may launch one.</summary>
        public readonly HashSet<int> voteLaunchers = new HashSet<int>();
        public Vote vote;

        public Member Get(int roleid)
        {
            return members.Find(m => m.role.id == roleid);
        }

        public int Count(int side)
        {
            return members.Count(m => m.side == side) + robots.Count(r => r.side == side);
        }

        /// <summary>The side with fewer players; police when both have as many.</summary>
        public int EmptierSide
        {
            get { return Count(RoomInfo.SIDE_TERRIST) < Count(RoomInfo.SIDE_POLISE) ? RoomInfo.SIDE_TERRIST : RoomInfo.SIDE_POLISE; }
        }

        /// <summary>The free-for-all, zombie and terminator modes have no two sides to fill.</summary>
        public bool TwoSided => FightRules.BothSides(info.gamemode);

        /// <summary>The members and the robots by role id (a robot's is its RobotDesc id).</summary>
        public Dictionary<int, PlayerInfo> Players()
        {
            var players = members.ToDictionary(m => m.role.id, m => m.Info());
            foreach (RoomRobot r in robots)
                players[r.robotid] = new PlayerInfo(r.pro, new Dictionary<int, com.syvanex.equip.SubjoinMap>(), 0, r.side);
            return players;
        }

        public RoomStatus Status()
        {
            return new RoomStatus(id, started ? RoomStatus.STARTED : RoomStatus.CREATED, members.Count, info, Lobby.Basic(Get(owner).role));
        }

        /// <summary>
        /// Why the owner may not start: players on both sides of a two-sided mode (two players in
        /// the others) and every other member ready; 0 when it may.
        /// </summary>
        public int StartError()
        {
            if (started)
                return ScStartRet.ERR_STARTED;
            bool enough = TwoSided ? Count(RoomInfo.SIDE_POLISE) > 0 && Count(RoomInfo.SIDE_TERRIST) > 0 : members.Count + robots.Count > 1;
            bool ready = members.All(m => m.role.id == owner || (m.flags & PlayerInfo.READY) != 0);
            return enough && ready ? 0 : ScStartRet.ERR_NOT_READY;
        }
    }

    /// <summary>A role in a room: its side, its flags (PlayerInfo.READY ...) and its room-server token once the room started.</summary>
    public class Member
    {
        public Role role;
        public int side;
        public int flags;
        public Octets token;

        public PlayerInfo Info()
        {
            return new PlayerInfo(role.pro, new Dictionary<int, com.syvanex.equip.SubjoinMap>(), flags, side);
        }
    }

    /// <summary>A robot a room fights with: its RobotDesc row, its side, and its name and rank as players see them.</summary>
    public class RoomRobot
    {
        public int robotid;
        public int side;
        public com.syvanex.user.Property pro;
    }

    /// <summary>A kick vote: who launched it against whom, the ballots, and the accepts it needs.</summary>
    public class Vote
    {
        public int voteid;
        public int kickid;
        public int reason;
        public int need;
        public int voters;
        public readonly HashSet<int> accepts = new HashSet<int>();
        public readonly HashSet<int> rejects = new HashSet<int>();
        public System.Threading.Timer timeout;

        /// <summary>The vote's ScVoteKickoutFinal result once it is decided, else 0.</summary>
        public int Result
        {
            get
            {
                if (accepts.Count >= need)
                    return ScVoteKickoutFinal.RES_KICK;
                return voters - rejects.Count < need ? ScVoteKickoutFinal.RES_FAIL : 0;
            }
        }
    }

    /// <summary>A qualifying team: its members (the first one leads it), the kind of match it queues for, and since when.</summary>
    public class RankTeam
    {
        public int type;
        public readonly List<Role> members = new List<Role>();
        public readonly HashSet<int> inviters = new HashSet<int>();
        public DateTime? queued;

        public List<RankPlayerInfo> Players()
        {
            return members.Select(r => new RankPlayerInfo(r.id, r.pro.rank, r.pro.name, r.pro.iconid, r.pro.medals, r.pro.medalsshow,
                r.pro.vipstatus, inviters.Contains(r.id) ? 1 : 0, r.pro.monthcard)).ToList();
        }
    }

    /// <summary>
    /// The lines with their rooms and the qualifying teams with their queue. Callers hold sync while
    /// they read or change it. The rules that live in the client's tables come from them: a room's
    /// mode, map and level are a GameRule row with a selectable Map and a GameMode, its player limit
    /// a MemberLimit row, a robot a RobotDesc row.
    /// </summary>
    public class Lobby
    {
        /// <summary>Lines of rooms: 0 for new players, 1 for veterans, the others for all.</summary>
        public const int Lines = 3;

        /// <summary>Most players in a qualifying team.</summary>
        public const int TeamLimit = 4;

        /// <summary>Seconds a kick vote runs.</summary>
        public const int VoteSeconds = 30;

        readonly Catalog catalog;
        public readonly object sync = new object();
        public readonly Dictionary<int, Room> rooms = new Dictionary<int, Room>();
        public readonly List<RankTeam> teams = new List<RankTeam>();
        int lastRoomId = 100;

        public Lobby(Catalog catalog)
        {
            this.catalog = catalog;
        }

        /// <summary>What the client shows of another role: rank, experience, name and icon.</summary>
        public static com.syvanex.friend.BasicInfo Basic(Role role)
        {
            return new com.syvanex.friend.BasicInfo(role.pro.rank, role.pro.exp, role.pro.name, role.pro.iconid);
        }

        public Room RoomOf(int roleid)
        {
            return rooms.Values.FirstOrDefault(r => r.Get(roleid) != null);
        }

        public Room Find(int roomid)
        {
            Room room;
            rooms.TryGetValue(roomid, out room);
            return room;
        }

        public List<Room> OnLine(int line)
        {
            return rooms.Values.Where(r => r.line == line && r.rankType < 0).OrderBy(r => r.id).ToList();
        }

        public List<int> LineLoads()
        {
            return Enumerable.Range(0, Lines).Select(line => OnLine(line).Count).ToList();
        }

        /// <summary>
        /// A room with the first selectable rule of the tables and the largest player limit, the
        /// owner on the police side.
        /// </summary>
        public Room Create(Role owner, int line)
        {
            GameRule rule = Rules().First();
            int limit = catalog.Rows<MemberLimit>(typeof(MemberLimitMgr)).Max(l => l.limit);
            var room = new Room
            {
                id = ++lastRoomId,
                line = line,
                owner = owner.id,
                info = new RoomInfo(rule.id, rule.mapId, rule.gameMode, 0, limit, RoomInfo.FLAG_PUBLIC, string.Empty),
            };
            room.members.Add(new Member { role = owner, side = RoomInfo.SIDE_POLISE });
            rooms[room.id] = room;
            return room;
        }

        /// <summary>The ScJoinRoomRes error when the role may not join the room with this password, else 0.</summary>
        public int JoinError(Room room, Role role, string password)
        {
            if (room == null || room.rankType >= 0)
                return ScJoinRoomRes.ERROR_NOROOM;
            if (room.Get(role.id) != null)
                return ScJoinRoomRes.DUPLICATE_JOIN;
            if (room.votedOut.Contains(role.id))
                return ScJoinRoomRes.ERROR_VOTEKICK;
            if (room.started && (room.info.flags & RoomInfo.FLAG_JOINABLE_WHILE_PLAYING) == 0)
                return ScJoinRoomRes.ERROR_RUNNING;
            if (room.members.Count + room.robots.Count >= room.info.playerlimits)
                return ScJoinRoomRes.ERROR_FULL;
            if (room.password.Length > 0 && room.password != password)
                return ScJoinRoomRes.ERROR_PASSWORD;
            return 0;
        }

        /// <summary>Puts the role into the room on its emptier side.</summary>
        public Member Join(Room room, Role role)
        {
            var member = new Member { role = role, side = room.EmptierSide };
            room.members.Add(member);
            return member;
        }

        /// <summary>
        /// Takes the role out of its room; the owner's place passes to the member who came first
        /// after him, and an empty room closes. The room it left, or null.
        /// </summary>
        public Room Leave(int roleid)
        {
            Room room = RoomOf(roleid);
            if (room == null)
                return null;
            room.members.Remove(room.Get(roleid));
            if (room.members.Count == 0)
            {
                room.vote?.timeout?.Dispose();
                rooms.Remove(room.id);
            }
            else if (room.owner == roleid)
            {
                room.owner = room.members[0].role.id;
            }
            return room;
        }

        /// <summary>
        /// The owner's new settings, checked against the tables: a GameRule for the map and mode
        /// (its id becomes the level), a MemberLimit row room enough for the fuller side, no weapon
        /// limit but a SpecialRule row, a title of at most ten letters. The password flag stays the
        /// server's. False leaves the room as it was.
        /// </summary>
        public bool Change(Room room, RoomInfo wanted)
        {
            GameRule rule = Rules().FirstOrDefault(r => r.mapId == wanted.mapid && r.gameMode == wanted.gamemode);
            bool limitKnown = catalog.Rows<MemberLimit>(typeof(MemberLimitMgr)).Any(l => l.limit == wanted.playerlimits);
            int fuller = Math.Max(room.Count(RoomInfo.SIDE_POLISE), room.Count(RoomInfo.SIDE_TERRIST));
            bool weaponKnown = wanted.equiplimitid == 0 || catalog.Rows<SpecialRule>(typeof(SpecialRuleMgr)).Any(s => s.id == wanted.equiplimitid);
            string title = wanted.title ?? string.Empty;
            if (rule == null || !limitKnown || wanted.playerlimits < 2 * fuller || !weaponKnown || title.Length > 10)
                return false;
            int keep = room.info.flags & RoomInfo.FLAG_PASSWORD;
            int allowed = RoomInfo.FLAG_PUBLIC | RoomInfo.FLAG_JOINABLE_WHILE_PLAYING | RoomInfo.FLAG_AUTOBANLENCED | RoomInfo.FLAG_AUTOAIM;
            room.info = new RoomInfo(rule.id, rule.mapId, rule.gameMode, wanted.equiplimitid, wanted.playerlimits, (wanted.flags & allowed) | keep, title);
            return true;
        }

        public void SetPassword(Room room, string password)
        {
            room.password = password ?? string.Empty;
            room.info.flags = room.password.Length > 0 ? room.info.flags | RoomInfo.FLAG_PASSWORD : room.info.flags & ~RoomInfo.FLAG_PASSWORD;
        }

        /// <summary>The room starts: each member gets a fresh token for the room server and is in the game.</summary>
        public void Start(Room room)
        {
            room.started = true;
            var random = new Random();
            foreach (Member m in room.members)
            {
                var bytes = new byte[16];
                random.NextBytes(bytes);
                m.token = new Octets(bytes);
                m.flags = (m.flags & ~PlayerInfo.READY) | PlayerInfo.INGAME;
            }
        }

        /// <summary>
        /// A kick vote against a member: the launcher accepts, every member but the target votes, and
        /// more than half of them must accept. The ScVoteKickoutRes error when it may not start.
        /// </summary>
        public int OpenVote(Room room, int voteid, int kickid, int reason)
        {
            if (room == null || room.Get(voteid) == null)
                return ScVoteKickoutRes.ERROR_NOTMEMBER;
            if (room.Get(kickid) == null || kickid == voteid)
                return ScVoteKickoutRes.ERROR_NOROLE;
            if (room.vote != null)
                return ScVoteKickoutRes.ERROR_PROGRESS;
            if (!room.voteLaunchers.Add(voteid))
                return ScVoteKickoutRes.ERROR_ALREADY;
            int voters = room.members.Count - 1;
            room.vote = new Vote { voteid = voteid, kickid = kickid, reason = reason, voters = voters, need = voters / 2 + 1 };
            room.vote.accepts.Add(voteid);
            return 0;
        }

        /// <summary>A member's ballot; false when he may not cast one (the target, or one already cast).</summary>
        public bool Ballot(Room room, int roleid, int response)
        {
            Vote vote = room?.vote;
            if (vote == null || room.Get(roleid) == null || roleid == vote.kickid || vote.accepts.Contains(roleid) || vote.rejects.Contains(roleid))
                return false;
            (response == CsVoteKickoutResponse.RES_ACCEPT ? vote.accepts : vote.rejects).Add(roleid);
            return true;
        }

        /// <summary>Ends the room's vote; a target voted out may not come back.</summary>
        public void CloseVote(Room room, int result)
        {
            Vote vote = room.vote;
            room.vote = null;
            vote.timeout?.Dispose();
            if (result == ScVoteKickoutFinal.RES_KICK)
                room.votedOut.Add(vote.kickid);
        }

        public RankTeam TeamOf(int roleid)
        {
            return teams.FirstOrDefault(t => t.members.Any(r => r.id == roleid));
        }

        /// <summary>The role's team, or a new one it leads for this kind of match.</summary>
        public RankTeam Team(Role role, int type, out bool created)
        {
            RankTeam team = TeamOf(role.id);
            created = team == null;
            if (created)
            {
                team = new RankTeam { type = type };
                team.members.Add(role);
                teams.Add(team);
            }
            return team;
        }

        /// <summary>Takes the role out of its team; an empty team is gone and a queued one leaves the queue. The team it left, or null.</summary>
        public RankTeam LeaveTeam(int roleid)
        {
            RankTeam team = TeamOf(roleid);
            if (team == null)
                return null;
            team.members.RemoveAll(r => r.id == roleid);
            team.inviters.Remove(roleid);
            team.queued = null;
            if (team.members.Count == 0)
                teams.Remove(team);
            return team;
        }

        /// <summary>
        /// The queue's next match: a team against bots (eRankType.AI, as many RobotDesc rows as it
        /// has players) or the two teams of a kind that queued first. Its room, started, or null.
        /// </summary>
        public Room Match()
        {
            List<RankTeam> queued = teams.Where(t => t.queued != null).OrderBy(t => t.queued).ToList();
            RankTeam first = queued.FirstOrDefault(t => t.type == eRankType.AI);
            RankTeam second = null;
            if (first == null)
            {
                first = queued.FirstOrDefault(t => queued.Any(o => o != t && o.type == t.type));
                second = first == null ? null : queued.First(o => o != first && o.type == first.type);
            }
            if (first == null)
                return null;
            int size = Math.Max(first.members.Count, second == null ? first.members.Count : second.members.Count);
            GameRule rule = Rules().First();
            var room = new Room
            {
                id = ++lastRoomId,
                line = -1,
                rankType = first.type,
                owner = first.members[0].id,
                info = new RoomInfo(rule.id, rule.mapId, rule.gameMode, 0, 2 * size, 0, string.Empty),
            };
            foreach (Role role in first.members)
                room.members.Add(new Member { role = role, side = RoomInfo.SIDE_POLISE });
            if (second != null)
            {
                foreach (Role role in second.members)
                    room.members.Add(new Member { role = role, side = RoomInfo.SIDE_TERRIST });
            }
            else
            {
                foreach (RobotDesc robot in catalog.Rows<RobotDesc>(typeof(RobotDescMgr)).Take(first.members.Count))
                    room.robots.Add(new RoomRobot { robotid = robot.id, side = RoomInfo.SIDE_TERRIST, pro = new com.syvanex.user.Property { name = robot.name, rank = first.members[0].pro.rank } });
            }
            first.queued = null;
            if (second != null)
                second.queued = null;
            rooms[room.id] = room;
            Start(room);
            return room;
        }

        /// <summary>The GameRule rows whose map is selectable (status 1) and whose mode is a GameMode row, by id.</summary>
        IEnumerable<GameRule> Rules()
        {
            var maps = catalog.Rows<Map>(typeof(MapMgr)).Where(m => m.status == 1).Select(m => m.id).ToList();
            var modes = catalog.Rows<GameMode>(typeof(GameModeMgr)).Select(m => m.id).ToList();
            return catalog.Rows<GameRule>(typeof(GameRuleMgr)).Where(r => maps.Contains(r.mapId) && modes.Contains(r.gameMode)).OrderBy(r => r.id);
        }
    }
}
