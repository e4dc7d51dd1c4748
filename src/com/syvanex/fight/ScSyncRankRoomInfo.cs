/*
 * Syncs a ranked room: an int id, a nested RoomInfo and a map of int keys to PlayerInfo. Both
 * directions go id first, then RoomInfo through its own marshal, then a compact count and
 * key/PlayerInfo pairs; process hands the result to FightManager.Response. unmarshal fills the
 * RoomInfo and map that the default constructor creates, so the empty instance from Factory is the
 * one to decode into.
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
	public class ScSyncRankRoomInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245243;

		public int id;
		public com.syvanex.room.RoomInfo roominfo;
		public System.Collections.Generic.Dictionary<int, PlayerInfo> players;

		public ScSyncRankRoomInfo()
		{
			// Needed because unmarshal calls roominfo.unmarshal on the existing object instead of
			// creating a new one.
			roominfo = new com.syvanex.room.RoomInfo();
			players = new System.Collections.Generic.Dictionary<int, PlayerInfo>();
		}


		/// <summary>
		/// Takes the given RoomInfo and map by reference; a null for either makes marshal and
		/// _validator_ throw NullReferenceException.
		/// </summary>
		public ScSyncRankRoomInfo(int _id_,com.syvanex.room.RoomInfo _roominfo_,System.Collections.Generic.Dictionary<int, PlayerInfo> _players_)
		{
			id = _id_;
			roominfo = _roominfo_;
			players = _players_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245243;
		}

		public bool _validator_()
		{
			// The room is checked before any player, and the first failure ends the check.
			if (!roominfo._validator_()) return false;
			foreach (System.Collections.Generic.KeyValuePair<int, PlayerInfo> _e_ in players)
				if (!_e_.Value._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(roominfo);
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
			id = _os_.unmarshal_int();
			roominfo.unmarshal(_os_);
			{
				int size = _os_.uncompact_uint32();
				for (; size > 0; --size)
				{
					int _k_;
					// A fresh PlayerInfo is created per entry and filled by its own unmarshal
					// right after the key is read.
					PlayerInfo _v_ = new PlayerInfo();
					_k_ = _os_.unmarshal_int();
					_v_.unmarshal(_os_);
					// Throws ArgumentException on a repeated key.
					players.Add(_k_, _v_);
				}
			}
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncRankRoomInfo)
			{
				ScSyncRankRoomInfo _o_ = (ScSyncRankRoomInfo)_o1_;
				if (id != _o_.id) return false;
				if (!roominfo.Equals(_o_.roominfo)) return false;
				if (!players.Equals(_o_.players)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += id;
			_h_ += roominfo.GetHashCode();
			_h_ += players.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(roominfo).Append(",");
			_sb_.Append(players).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSyncRankRoomInfo();
			}
		}
	}
}
