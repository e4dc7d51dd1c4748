/*
 * Holds one room's settings as a value that OctetsStream can carry: level, map, mode, equipment
 * limit, player limit, flag bits and title. marshal writes the seven fields in a fixed order, and
 * unmarshal reads them back in that same order. The two methods must change together, or each
 * later field is read from the wrong bytes. Equals, GetHashCode and ToString work from the same
 * seven fields.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.room
{
		public class RoomInfo : Marshal
		{
		/// <summary>
		/// Game-mode codes 1 to 10, meant for gamemode; nothing in this class checks gamemode
		/// against them.
		/// </summary>
		public const System.Int32 MODE_KILLMATCH = 4;
		public const System.Int32 MODE_TEAMMATCH = 1;
		public const System.Int32 MODE_ANNIHILATION = 3;
		public const System.Int32 MODE_DEMOLITION = 2;
		public const System.Int32 MODE_OCCUPY = 7;
		public const System.Int32 MODE_BIOCHEMISTRY = 8;
		public const System.Int32 MODE_DARK = 9;
		public const System.Int32 MODE_FLAGMODE = 5;
		public const System.Int32 MODE_CAPTURE = 6;
		public const System.Int32 MODE_TERMINATOR = 10;
		/// <summary>
		/// Single-bit values for flags that combine with bitwise OR: FLAG_PUBLIC | FLAG_PASSWORD
		/// gives 0x11, and (flags &amp; FLAG_PASSWORD) != 0 tests one of them.
		/// </summary>
		public const System.Int32 FLAG_PUBLIC = 0x1;
		public const System.Int32 FLAG_JOINABLE_WHILE_PLAYING = 0x2;
		public const System.Int32 FLAG_AUTOBANLENCED = 0x4;
		public const System.Int32 FLAG_AUTOAIM = 0x8;
		public const System.Int32 FLAG_PASSWORD = 0x10;
		public const System.Int32 SIDE_POLISE = 0x1;
		public const System.Int32 SIDE_TERRIST = 0x2;
		public const System.Int32 SIDE_ALL = 0x4;

		public System.Int32 levelid;
		public System.Int32 mapid;
		public System.Int32 gamemode;
		public System.Int32 equiplimitid;
		public System.Int32 playerlimits;
		public System.Int32 flags;
		public System.String title;

		//默认构造函数
		public RoomInfo()
		{
			// An empty title lets Equals, GetHashCode and ToString run on a default-built
			// instance, since each of them calls a member of title.
			title = "";
		}

		//带参数构造函数，用于初始化非原生类型
		public RoomInfo(System.Int32 _levelid_,
			System.Int32 _mapid_,
			System.Int32 _gamemode_,
			System.Int32 _equiplimitid_,
			System.Int32 _playerlimits_,
			System.Int32 _flags_,
			System.String _title_)
		{
			levelid = _levelid_; mapid = _mapid_; gamemode = _gamemode_; equiplimitid = _equiplimitid_; playerlimits = _playerlimits_; flags = _flags_; title = _title_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(levelid);
			_os_.marshal(mapid);
			_os_.marshal(gamemode);
			_os_.marshal(equiplimitid);
			_os_.marshal(playerlimits);
			_os_.marshal(flags);
			// The string goes last, after the six integers, and unmarshal reads it with the same
			// "utf-16" name.
			_os_.marshal(title, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			levelid = _os_.unmarshal_int();
			mapid = _os_.unmarshal_int();
			gamemode = _os_.unmarshal_int();
			equiplimitid = _os_.unmarshal_int();
			playerlimits = _os_.unmarshal_int();
			flags = _os_.unmarshal_int();
			title = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is RoomInfo)
			{
				RoomInfo _o_ = (RoomInfo)_o1_;
				if (levelid != _o_.levelid) return false;
				if (mapid != _o_.mapid) return false;
				if (gamemode != _o_.gamemode) return false;
				if (equiplimitid != _o_.equiplimitid) return false;
				if (playerlimits != _o_.playerlimits) return false;
				if (flags != _o_.flags) return false;
				if (!title.Equals(_o_.title)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += levelid;
			__h += mapid;
			__h += gamemode;
			__h += equiplimitid;
			__h += playerlimits;
			__h += flags;
			// Fields are simply added, so values swapped between fields give the same hash:
			// levelid 1 with mapid 2 sums the same as levelid 2 with mapid 1.
			__h = __h + title.GetHashCode();
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(levelid).Append(",");
			__sb__.Append(mapid).Append(",");
			__sb__.Append(gamemode).Append(",");
			__sb__.Append(equiplimitid).Append(",");
			__sb__.Append(playerlimits).Append(",");
			__sb__.Append(flags).Append(",");
			// Only the title's length is printed, after a T. With levelid 1, mapid 2, gamemode 4,
			// equiplimitid 0, playerlimits 8, flags 17 and title "abc", the result is
			// (1,2,4,0,8,17,T3,).
			__sb__.Append("T").Append(title.Length).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
