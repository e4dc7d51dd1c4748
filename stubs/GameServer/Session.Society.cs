// Plain stand-in of the game's servers: founding, listing, joining and running a clan, between the roles logged in.
using System;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.society;

namespace GameServer
{
    /// <summary>
    /// A role founds a clan for the price of the client's Price row 12 (in game gold or gems) and is
    /// its captain; the clan list shows the clans a page at a time. A request to join goes to the
    /// captain and assistants in the game, and their answer to the role asking. The captain gives
    /// duties or hands the clan over, captain and assistants put members out and change the notice,
    /// and every change reaches the members in the game. A captain leaving hands the clan to the
    /// member of the highest duty; the last one leaving ends it. What a member says on the clan's
    /// channel reaches the members in the game who did not blacklist him.
    /// </summary>
    public partial class Session
    {
        const int CreatePrice = 12;
        const int PageSize = 10;
        const int MaxNameLength = 20, MaxNoticeLength = 50;

        /// <summary>ScCreateRet's errors (the client shows text 5220 + the error).</summary>
        const int CreateRefused = 1, CreateNameTaken = 2, CreateNoMoney = 3;

        /// <summary>ScChangeNoticeRet's error for a notice the role may not set.</summary>
        const int NoticeRefused = 2;

        /// <summary>Answers the clan requests; false for any other protocol.</summary>
        bool HandleSociety(xio.Protocol p)
        {
            if (!InGame) return false;
            lock (server.social)
            {
                Guild guild = server.GuildOf(Me);
                switch (p)
                {
                    case CsCreate create:
                        CreateGuild(create.name == null ? "" : create.name.Trim(), create.icon, create.flag, create.moneytype);
                        return true;
                    case CsSocietyList list:
                        SendGuildList(list.pageindex, list.name);
                        return true;
                    case CsJoin join:
                        AskToJoin(server.GuildById(join.id));
                        return true;
                    case CsJoinList _ when guild != null:
                        Send(new ScJoinList(guild.requests.ToDictionary(id => id, id => server.RoleById(id).pro)));
                        return true;
                    case CsAlowJoin allow when Manages(guild):
                        Admit(guild, server.RoleById(allow.id));
                        return true;
                    case CsRefuseJoin refuse when Manages(guild):
                        RefuseJoin(guild, refuse.roleid);
                        return true;
                    case CsMemberList list when guild != null:
                        SendMembers(guild, list.pageindex, list.ranktype);
                        return true;
                    case CsAdminAsign asign when guild != null && guild.owner == Me.id:
                        Appoint(guild, guild.Member(asign.id), asign.admintype);
                        return true;
                    case CsKickout kick when guild != null:
                        Kick(guild, kick.id);
                        return true;
                    case CsQuit _ when guild != null:
                        Leave(guild);
                        return true;
                    case ChangeNotice notice when guild != null:
                        SetNotice(guild, notice.info);
                        return true;
                    case com.syvanex.chat.ChatMessageInSociety chat when guild != null:
                        server.Log("clan chat of role " + Me.id + ": " + chat.content);
                        foreach (GuildMember m in guild.members)
                            if (!server.RoleById(m.roleid).blacks.Contains(Me.id))
                                server.Forward(m.roleid, new com.syvanex.chat.ChatMessageInSociety(Me.id, chat.content));
                        return true;
                }
            }
            return false;
        }

        /// <summary>A role logging in gets its clan, and the requests waiting when it may answer them.</summary>
        void SendSocietyState()
        {
            lock (server.social)
            {
                Guild guild = server.GuildOf(Me);
                if (guild == null) return;
                Send(Info(guild));
                if (Manages(guild) && guild.requests.Count > 0)
                    Send(new ScJoinList(guild.requests.ToDictionary(id => id, id => server.RoleById(id).pro)));
            }
        }

        /// <summary>The captain and the assistants answer requests, put members out and set the notice.</summary>
        bool Manages(Guild guild)
        {
            GuildMember me = guild?.Member(Me.id);
            return me != null && me.job <= ScSocietyInfo.ADMIN_ASSISTANT;
        }

        void CreateGuild(string name, int icon, int flag, int moneytype)
        {
            int error = server.GuildOf(Me) != null || name.Length == 0 || name.Length > MaxNameLength ? CreateRefused
                : server.GuildByName(name) != null ? CreateNameTaken
                : 0;
            if (error != 0)
            {
                Send(new ScCreateRet(0, error));
                return;
            }
            com.syvanex.data.Price price = Catalog.Price(CreatePrice);
            Cost cost = moneytype == CsCreate.TYPE_GEM ? new Cost(price.gem, 0, 0) : new Cost(0, 0, price.gold);
            lock (Me)
                if (!Spend(Me, cost, new ScCreateRet(0, CreateNoMoney)))
                    return;
            var first = Catalog.Rows<com.syvanex.data.ClanExpansion>(typeof(com.syvanex.data.ClanExpansionMgr)).FirstOrDefault();
            Guild guild = server.AddGuild(name, icon, flag, first != null ? first.members : 0);
            Enter(guild, Me, ScSocietyInfo.ADMIN_CAPTAIN);
            server.Log("clan '" + name + "' founded by " + Me.pro.name);
            Send(new ScCreateRet(guild.id, 0));
            Send(Info(guild));
        }

        void Enter(Guild guild, Role role, int job)
        {
            guild.members.Add(new GuildMember { roleid = role.id, job = job, jointime = Role.UnixNow() });
            if (job == ScSocietyInfo.ADMIN_CAPTAIN) guild.owner = role.id;
            role.pro.teamid = guild.id;
            role.pro.teamname = guild.name;
        }

        void Drop(Guild guild, Role role)
        {
            guild.members.RemoveAll(m => m.roleid == role.id);
            role.pro.teamid = 0;
            role.pro.teamname = "";
        }

        /// <summary>The clan as its members see it, with the members of each duty.</summary>
        ScSocietyInfo Info(Guild guild)
        {
            Func<int, Dictionary<int, string>> duty = job => guild.members.Where(m => m.job == job)
                .ToDictionary(m => m.roleid, m => server.RoleById(m.roleid).pro.name);
            return new ScSocietyInfo(guild.id, guild.icon, guild.flag, guild.name, guild.notice, guild.owner,
                server.RoleById(guild.owner).pro.name, 1, duty(ScSocietyInfo.ADMIN_ASSISTANT), duty(ScSocietyInfo.ADMIN_SECRETARY),
                duty(ScSocietyInfo.ADMIN_COMMANDER), duty(ScSocietyInfo.ADMIN_MONITOR), duty(ScSocietyInfo.ADMIN_DIPLOMACY),
                0, 0, guild.createtime, guild.members.Count, guild.capacity);
        }

        /// <summary>A page of the clans in the order they were founded; a name asks for its clan's page.</summary>
        void SendGuildList(int page, string name)
        {
            int total = Math.Max(1, (server.guilds.Count + PageSize - 1) / PageSize);
            int found = string.IsNullOrEmpty(name) ? -1 : server.guilds.FindIndex(g => g.name == name);
            if (found >= 0) page = found / PageSize;
            page = Math.Max(0, Math.Min(page, total - 1));
            var list = server.guilds.Skip(page * PageSize).Take(PageSize).Select(g => new SocietyBriefInfo(g.id, g.flag, g.icon, g.name,
                g.owner, server.RoleById(g.owner).pro.name, g.members.Count, g.capacity, 0, 1));
            Send(new ScSocietyList(page, total, new LinkedList<SocietyBriefInfo>(list)));
        }

        /// <summary>Asks to join a clan: refused when there is none, it is full or asked already.</summary>
        void AskToJoin(Guild guild)
        {
            int error = guild == null ? ScJoinRet.ERR_NOSUCH_SOCIETY
                : server.GuildOf(Me) != null ? ScJoinRet.ERR_REJECT
                : guild.members.Count >= guild.capacity ? ScJoinRet.ERR_FULL
                : guild.requests.Contains(Me.id) ? ScJoinRet.ERR_REQUESTED
                : 0;
            Send(new ScJoinRet(error, guild != null ? guild.id : 0));
            if (error != 0) return;
            guild.requests.Add(Me.id);
            foreach (GuildMember m in guild.members)
                if (m.job <= ScSocietyInfo.ADMIN_ASSISTANT)
                    server.Forward(m.roleid, new ScNewMemberRequest(Me.id, Me.pro));
        }

        /// <summary>
        /// Takes in a role that asked: the members are told, he gets the clan, and his requests to
        /// other clans go. One who joined another clan meanwhile is refused.
        /// </summary>
        void Admit(Guild guild, Role role)
        {
            if (role == null || !guild.requests.Contains(role.id)) return;
            if (server.GuildOf(role) != null || guild.members.Count >= guild.capacity)
            {
                guild.requests.Remove(role.id);
                Send(new ScRefuseJoinRet(role.id, ScRefuseJoinRet.ERR_JOINED));
                return;
            }
            foreach (Guild g in server.guilds) g.requests.Remove(role.id);
            Tell(guild, new ScNewMemberJoin(role.id, role.pro));
            Enter(guild, role, ScSocietyInfo.ADMIN_MEMBER);
            server.Log(role.pro.name + " joined clan '" + guild.name + "'");
            server.Forward(role.id, new ScJoinedBySociety(guild.name, guild.icon));
            server.Forward(role.id, Info(guild));
        }

        void RefuseJoin(Guild guild, int roleid)
        {
            Role role = server.RoleById(roleid);
            if (role == null) return;
            if (!guild.requests.Remove(roleid))
            {
                Send(new ScRefuseJoinRet(roleid, ScRefuseJoinRet.ERR_JOINED));
                return;
            }
            Send(new ScRefuseJoinRet(roleid, 0));
            server.Forward(roleid, new ScRefuseJoin(guild.id, guild.name));
        }

        /// <summary>A page of the members sorted by the rank type the member panel asks for.</summary>
        void SendMembers(Guild guild, int page, int ranktype)
        {
            var infos = guild.members.Select(m =>
            {
                var pro = server.RoleById(m.roleid).pro;
                int seen = server.Online(m.roleid) != null ? Role.UnixNow() : m.jointime;
                return new SocietyRoleInfo(pro.monthcard, pro.iconid, pro.vipstatus, m.roleid, 0, pro.rank, m.jointime, pro.name, m.job, 0, seen);
            });
            // 0 rank, 1 contribution, 2 duty, 3 wins, 4 last seen, 5 date joined
            Func<SocietyRoleInfo, int> key = ranktype == 0 ? r => -r.cachelevel
                : ranktype == 1 ? r => -r.contripoint
                : ranktype == 3 ? r => -r.rankwins
                : ranktype == 4 ? r => -r.lastonlinetime
                : ranktype == 5 ? (Func<SocietyRoleInfo, int>)(r => r.jointime)
                : r => r.job;
            var sorted = infos.OrderBy(key).ThenBy(r => r.jointime).ToList();
            int total = Math.Max(1, (sorted.Count + PageSize - 1) / PageSize);
            page = Math.Max(0, Math.Min(page, total - 1));
            Send(new ScMemberList(page, total, new LinkedList<SocietyRoleInfo>(sorted.Skip(page * PageSize).Take(PageSize)), ranktype));
        }

        /// <summary>
        /// The captain gives a member a duty; the captain's duty hands him the clan, the captain
        /// becoming a member.
        /// </summary>
        void Appoint(Guild guild, GuildMember member, int job)
        {
            if (member == null || member.roleid == Me.id || job < ScSocietyInfo.ADMIN_CAPTAIN || job > ScSocietyInfo.ADMIN_MEMBER) return;
            member.job = job;
            if (job == ScSocietyInfo.ADMIN_CAPTAIN)
            {
                guild.owner = member.roleid;
                guild.Member(Me.id).job = ScSocietyInfo.ADMIN_MEMBER;
                Tell(guild, new ScOwnerChanged(member.roleid, server.RoleById(member.roleid).pro.name));
                Tell(guild, new ScRemoveAsign(Me.id, ScSocietyInfo.ADMIN_MEMBER));
            }
            Tell(guild, new ScRemoveAsign(member.roleid, job));
        }

        /// <summary>The captain or an assistant puts out a member of a lower duty.</summary>
        void Kick(Guild guild, int roleid)
        {
            GuildMember member = guild.Member(roleid);
            if (!Manages(guild) || member == null || member.job <= guild.Member(Me.id).job)
            {
                Send(new ScKickoutRet(roleid, ScKickoutRet.ERR_AUTH));
                return;
            }
            Role role = server.RoleById(roleid);
            Drop(guild, role);
            server.Log(role.pro.name + " put out of clan '" + guild.name + "'");
            Send(new ScKickoutRet(roleid, 0));
            server.Forward(roleid, new ScQuit(roleid, role.pro.name));
            foreach (GuildMember m in guild.members)
                if (m.roleid != Me.id)
                    server.Forward(m.roleid, new ScQuit(roleid, role.pro.name));
        }

        /// <summary>The role leaves its clan; a captain hands it to the member of the highest duty first.</summary>
        void Leave(Guild guild)
        {
            Tell(guild, new ScQuit(Me.id, Me.pro.name));
            Drop(guild, Me);
            server.Log(Me.pro.name + " left clan '" + guild.name + "'");
            if (guild.members.Count == 0)
            {
                server.guilds.Remove(guild);
                return;
            }
            if (guild.owner != Me.id) return;
            GuildMember next = guild.members.OrderBy(m => m.job).ThenBy(m => m.jointime).First();
            next.job = ScSocietyInfo.ADMIN_CAPTAIN;
            guild.owner = next.roleid;
            Tell(guild, new ScOwnerChanged(next.roleid, server.RoleById(next.roleid).pro.name));
            Tell(guild, new ScRemoveAsign(next.roleid, next.job));
        }

        void SetNotice(Guild guild, string notice)
        {
            if (!Manages(guild) || notice == null || notice.Length > MaxNoticeLength)
            {
                Send(new ScChangeNoticeRet(NoticeRefused));
                return;
            }
            guild.notice = notice;
            Tell(guild, new ChangeNotice(notice));
        }

        /// <summary>Sends p to every member of the clan in the game.</summary>
        void Tell(Guild guild, xio.Protocol p)
        {
            foreach (GuildMember m in guild.members)
                server.Forward(m.roleid, p);
        }
    }
}
