/*
 * Carries a room id and an int response as protocol message type 1245258. Its Factory builds a
 * blank instance, and unmarshal then fills it by reading the two ints in the same order marshal
 * writes them. process does nothing when the message is received.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
//1245258
public class CsVoteKickoutResponse : xio.Protocol
{
	public class Factory : IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsVoteKickoutResponse();
		}
	}

	public const int PROTOCOL_TYPE = 1245258;
	/// <summary>
	/// RES_ACCEPT and RES_REJECT name the values 0 and 1 for response, but marshal, unmarshal and
	/// _validator_ pass any int through without checking it against them.
	/// </summary>
	public const int RES_ACCEPT = 0;
	public const int RES_REJECT = 1;
	public int roomid;
	public int response;

	public CsVoteKickoutResponse()
	{
	}

	public CsVoteKickoutResponse(int _roomid_, int _response_)
	{
		roomid = _roomid_;
		response = _response_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return 1245258;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roomid);
		_os_.marshal(response);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roomid = _os_.unmarshal_int();
		response = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;
		if (_o1_ is CsVoteKickoutResponse)
		{
			var _o_ = (CsVoteKickoutResponse)_o1_;
			if (roomid != _o_.roomid) return false;
			if (response != _o_.response) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roomid;
		// The hash is the plain sum of both fields; for example, roomid 7 and response 1 give 8.
		_h_ += response;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(response).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsVoteKickoutResponse _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
		_c_ = response - _o_.response;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}
