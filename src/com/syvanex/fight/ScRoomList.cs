/*
 * Carries a line index and a list of room status records as one network protocol message. marshal
 * writes lineidx, then a compact count, then each RoomStatus; unmarshal reads them back in that
 * order into a fresh instance made by Factory; process hands the decoded message to
 * FightManager.Response.
 */
using System;
using System.Collections.Generic;

using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.fight
{
	public class ScRoomList : xio.Protocol
	{
		/// <summary>
		/// Must match the literal that getType returns; the two are kept separately.
		/// </summary>
		public const int PROTOCOL_TYPE = 1245210;

		public int lineidx;
		public System.Collections.Generic.List<RoomStatus> roomstatus;

		public ScRoomList()
		{
			// Allocated here so unmarshal has a list to Add to; an instance from this constructor
			// starts with an empty list.
			roomstatus = new System.Collections.Generic.List<RoomStatus>();
		}


		public ScRoomList(int _lineidx_,System.Collections.Generic.List<RoomStatus> _roomstatus_)
		{
			lineidx = _lineidx_;
			roomstatus = _roomstatus_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245210;
		}

		public bool _validator_()
		{
			// Fails on the first RoomStatus whose own check fails; an empty list passes.
			foreach (RoomStatus _v_ in roomstatus) if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(lineidx);
			// The count goes first so unmarshal knows how many RoomStatus entries follow; with a
			// count of zero, nothing follows.
			_os_.compact_uint32(roomstatus.Count);
			foreach (RoomStatus _v_ in roomstatus)
				_os_.marshal(_v_);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			lineidx = _os_.unmarshal_int();
			{
				int size = _os_.uncompact_uint32();
				// Reads size entries and appends them; the list is not cleared first, so decoding
				// into an instance that already holds entries keeps the old ones ahead of the new.
				for (; size > 0; --size)
				{
					RoomStatus _v_ = new RoomStatus();
					_v_.unmarshal(_os_);
					roomstatus.Add(_v_);
				}
			}
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRoomList)
			{
				ScRoomList _o_ = (ScRoomList)_o1_;
				if (lineidx != _o_.lineidx) return false;
				if (!roomstatus.Equals(_o_.roomstatus)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += lineidx;
			_h_ += roomstatus.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(lineidx).Append(",");
			_sb_.Append(roomstatus).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScRoomList();
			}
		}
	}
}
