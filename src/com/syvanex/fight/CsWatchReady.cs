/*
 * Two-int protocol message, type 1245252, holding a room id and a ready value. Its Factory
 * supplies an empty instance for decoding, and unmarshal reads roomid then ready in the order
 * marshal writes them. process is empty, so receiving this message triggers nothing here.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
//1245252
public class CsWatchReady : xio.Protocol
{
	public class Factory : IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsWatchReady();
		}
	}

	public const int PROTOCOL_TYPE = 1245252;
	public int roomid;
	public int ready;

	public CsWatchReady()
	{
	}

	public CsWatchReady(int _roomid_, int _ready_)
	{
		roomid = _roomid_;
		ready = _ready_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return 1245252;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roomid);
		_os_.marshal(ready);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roomid = _os_.unmarshal_int();
		ready = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;
		if (_o1_ is CsWatchReady)
		{
			var _o_ = (CsWatchReady)_o1_;
			if (roomid != _o_.roomid) return false;
			if (ready != _o_.ready) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roomid;
		_h_ += ready;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		// Every field is followed by a comma, so roomid 4 and ready 1 print as (4,1,).
		_sb_.Append(ready).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsWatchReady _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Orders by roomid first and compares ready only when the ids tie; for example, roomid 3
		// against 5 returns -2.
		_c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
		_c_ = ready - _o_.ready;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}
