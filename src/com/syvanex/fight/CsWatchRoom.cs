/*
 * Protocol message 1245249 that sends a room id together with a password string. Both fields
 * travel as roomid then password, and the string is encoded as UTF-16 in both directions. process
 * is empty.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
//1245249
public class CsWatchRoom : xio.Protocol
{
	public class Factory : IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsWatchRoom();
		}
	}

	public const int PROTOCOL_TYPE = 1245249;
	public int roomid;
	public String password;

	public CsWatchRoom()
	{
		// Setting password to String.Empty keeps Equals, GetHashCode and ToString from
		// dereferencing null on a blank instance built by the Factory.
		password = String.Empty;
	}

	public CsWatchRoom(int _roomid_, String _password_)
	{
		roomid = _roomid_;
		password = _password_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return 1245249;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roomid);
		_os_.marshal(password, "utf-16");
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roomid = _os_.unmarshal_int();
		password = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;
		if (_o1_ is CsWatchRoom)
		{
			var _o_ = (CsWatchRoom)_o1_;
			if (roomid != _o_.roomid) return false;
			if (!(password.Equals(_o_.password))) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roomid;
		_h_ += password.GetHashCode();
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		// Only the password's length is printed, after a T, so a four-character password shows as
		// T4 and its text never reaches the output.
		_sb_.Append("T").Append(password.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}
}
