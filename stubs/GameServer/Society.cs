// Plain stand-in of the game's servers: the clans ("societies") the roles found and join, kept in memory.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// A clan: its name, emblem (icon and flag), notice and captain, its members with their duties in
    /// the order they joined, and the roles asking to join it.
    /// </summary>
    public class Guild
    {
        public int id, icon, flag, owner, capacity, createtime;
        public string name, notice = "";
        public readonly List<GuildMember> members = new List<GuildMember>();
        public readonly List<int> requests = new List<int>();

        public GuildMember Member(int roleid) => members.FirstOrDefault(m => m.roleid == roleid);
    }

    /// <summary>A member of a clan: his duty (ScSocietyInfo.ADMIN_*) and when he joined.</summary>
    public class GuildMember
    {
        public int roleid, job, jointime;
    }

    public partial class StandInServer
    {
        /// <summary>The clans, in the order they were founded; read and changed under social.</summary>
        internal readonly List<Guild> guilds = new List<Guild>();
        int lastGuildId;

        internal Guild GuildById(int id) => guilds.FirstOrDefault(g => g.id == id);
        internal Guild GuildByName(string name) => guilds.FirstOrDefault(g => g.name == name);

        /// <summary>The clan the role is in (its profile names it); null without one.</summary>
        internal Guild GuildOf(Role role) => role.pro.teamid > 0 ? GuildById(role.pro.teamid) : null;

        internal Guild AddGuild(string name, int icon, int flag, int capacity)
        {
            var guild = new Guild { id = ++lastGuildId, name = name, icon = icon, flag = flag, capacity = capacity, createtime = Role.UnixNow() };
            guilds.Add(guild);
            return guild;
        }
    }
}
