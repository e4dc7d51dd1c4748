using com.syvanex.io;

namespace com.syvanex.society
{
	// The clan requests whose replies are in this folder but which were missing. Their ids take
	// the free number just before their reply's (the requests in this folder come before their
	// replies, as CsCreate 1310721 before ScCreateRet 1310722); their fields are what the callers
	// pass.

	/// <summary>
	/// Asks to join a clan; ScJoinRet answers.
	/// </summary>
	public class CsJoin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310724;

		public int id;

		public CsJoin() {}

		public CsJoin(int _id_)
		{
			id = _id_;
		}

		public override int getType() { return PROTOCOL_TYPE; }
		public override OctetsStream marshal(OctetsStream _os_) { return _os_.marshal(id); }
		public override OctetsStream unmarshal(OctetsStream _os_) { id = _os_.unmarshal_int(); return _os_; }

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new CsJoin(); }
		}
	}

	/// <summary>
	/// Asks the players asking to join the role's clan; ScJoinList answers.
	/// </summary>
	public class CsJoinList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310727;

		public override int getType() { return PROTOCOL_TYPE; }
		public override OctetsStream marshal(OctetsStream _os_) { return _os_; }
		public override OctetsStream unmarshal(OctetsStream _os_) { return _os_; }

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new CsJoinList(); }
		}
	}

	/// <summary>
	/// Leaves the role's clan; ScQuit answers the role and the other members.
	/// </summary>
	public class CsQuit : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310737;

		public override int getType() { return PROTOCOL_TYPE; }
		public override OctetsStream marshal(OctetsStream _os_) { return _os_; }
		public override OctetsStream unmarshal(OctetsStream _os_) { return _os_; }

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new CsQuit(); }
		}
	}

	/// <summary>
	/// Puts a member out of the clan; ScKickoutRet answers.
	/// </summary>
	public class CsKickout : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310738;

		public int id;

		public CsKickout() {}

		public CsKickout(int _id_)
		{
			id = _id_;
		}

		public override int getType() { return PROTOCOL_TYPE; }
		public override OctetsStream marshal(OctetsStream _os_) { return _os_.marshal(id); }
		public override OctetsStream unmarshal(OctetsStream _os_) { id = _os_.unmarshal_int(); return _os_; }

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new CsKickout(); }
		}
	}

	/// <summary>
	/// Asks a page of the clans, or (name set) the page of the clan of that name; ScSocietyList
	/// answers.
	/// </summary>
	public class CsSocietyList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310741;

		public int pageindex;
		public string name;

		public CsSocietyList()
		{
			name = string.Empty;
		}

		public CsSocietyList(int _pageindex_, string _name_)
		{
			pageindex = _pageindex_;
			name = _name_;
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(pageindex);
			return _os_.marshal(name, "utf-16");
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			pageindex = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new CsSocietyList(); }
		}
	}

	/// <summary>
	/// Refuses a player asking to join the role's clan; ScRefuseJoinRet answers.
	/// </summary>
	public class CsRefuseJoin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310745;

		public int roleid;

		public CsRefuseJoin() {}

		public CsRefuseJoin(int _roleid_)
		{
			roleid = _roleid_;
		}

		public override int getType() { return PROTOCOL_TYPE; }
		public override OctetsStream marshal(OctetsStream _os_) { return _os_.marshal(roleid); }
		public override OctetsStream unmarshal(OctetsStream _os_) { roleid = _os_.unmarshal_int(); return _os_; }

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new CsRefuseJoin(); }
		}
	}

	/// <summary>
	/// Asks a page of the role's clan members, sorted by a rank type; ScMemberList answers.
	/// </summary>
	public class CsMemberList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310751;

		public int pageindex;
		public int ranktype;

		public CsMemberList() {}

		public CsMemberList(int _pageindex_, int _ranktype_)
		{
			pageindex = _pageindex_;
			ranktype = _ranktype_;
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(pageindex);
			return _os_.marshal(ranktype);
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			pageindex = _os_.unmarshal_int();
			ranktype = _os_.unmarshal_int();
			return _os_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new CsMemberList(); }
		}
	}
}
