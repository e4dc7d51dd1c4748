/*
 * Syncs a room: a nested RoomInfo, an int owner and a map of int keys to PlayerInfo, in that order
 * on the wire, with the map sent as a compact count followed by key/PlayerInfo pairs. Unlike
 * ScSyncRankRoomInfo, it has no id field and puts owner between the room and the players, so the
 * two layouts are not interchangeable. process passes the decoded message to
 * FightManager.Response.
 */
using System;
using System.Collections.Generic;

using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSyncRoomInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245190;

		public com.syvanex.room.RoomInfo roominfo;
		public int owner;
		public System.Collections.Generic.Dictionary<int, PlayerInfo> players;

		public ScSyncRoomInfo()
		{
			// Both objects are allocated up front because unmarshal decodes into them in place
			// rather than replacing them.
			roominfo = new com.syvanex.room.RoomInfo();
			players = new System.Collections.Generic.Dictionary<int, PlayerInfo>();
		}


		public ScSyncRoomInfo(com.syvanex.room.RoomInfo _roominfo_,int _owner_,System.Collections.Generic.Dictionary<int, PlayerInfo> _players_)
		{
			roominfo = _roominfo_;
			owner = _owner_;
			players = _players_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245190;
		}

		public bool _validator_()
		{
			if (!roominfo._validator_()) return false;
			foreach (System.Collections.Generic.KeyValuePair<int, PlayerInfo> _e_ in players)
				if (!_e_.Value._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roominfo);
			_os_.marshal(owner);
			_os_.compact_uint32(players.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, PlayerInfo> _e_ in players)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// RoomInfo must be read first: its encoded length comes from its own unmarshal, and
			// owner starts right after it.
			roominfo.unmarshal(_os_);
			owner = _os_.unmarshal_int();
			{
				int size = _os_.uncompact_uint32();
				// With a count of zero, the players map is left as allocated.
				for (; size > 0; --size)
				{
					int _k_;
					PlayerInfo _v_ = new PlayerInfo();
					_k_ = _os_.unmarshal_int();
					_v_.unmarshal(_os_);
					players.Add(_k_, _v_);
				}
			}
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncRoomInfo)
			{
				ScSyncRoomInfo _o_ = (ScSyncRoomInfo)_o1_;
				if (!roominfo.Equals(_o_.roominfo)) return false;
				if (owner != _o_.owner) return false;
				if (!players.Equals(_o_.players)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The nested objects' hash codes are added to owner, and the int sum wraps in
			// unchecked arithmetic.
			_h_ += roominfo.GetHashCode();
			_h_ += owner;
			_h_ += players.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roominfo).Append(",");
			_sb_.Append(owner).Append(",");
			_sb_.Append(players).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSyncRoomInfo();
			}
		}
	}
}
