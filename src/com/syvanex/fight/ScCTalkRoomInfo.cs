/*
 * Message 1245248 that carries a room id and a string id; both are read in marshal's order, with
 * the string in UTF-16. On processing, only ctalkid is stored into FightManager.CTalkRoomId;
 * roomid is decoded but not passed on.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
//1245248
public class ScCTalkRoomInfo : xio.Protocol
{
	public class Factory : IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScCTalkRoomInfo();
		}
	}

	public const int PROTOCOL_TYPE = 1245248;
	public int roomid;
	public String ctalkid;

	public ScCTalkRoomInfo()
	{
		// The empty default keeps Equals, GetHashCode and the Length read in ToString from hitting
		// null on a Factory-built instance.
		ctalkid = String.Empty;
	}

	public ScCTalkRoomInfo(int _roomid_, String _ctalkid_)
	{
		roomid = _roomid_;
		ctalkid = _ctalkid_;
	}

	protected override void process()
	{
        // Overwrites whatever the shared FightManager.CTalkRoomId held before, so the latest
        // message received wins.
        FightManager.CTalkRoomId = ctalkid;
	}

	public override int getType()
	{
		return 1245248;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roomid);
		_os_.marshal(ctalkid, "utf-16");
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roomid = _os_.unmarshal_int();
		ctalkid = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;
		if (_o1_ is ScCTalkRoomInfo)
		{
			var _o_ = (ScCTalkRoomInfo)_o1_;
			if (roomid != _o_.roomid) return false;
			if (!(ctalkid.Equals(_o_.ctalkid))) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roomid;
		_h_ += ctalkid.GetHashCode();
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append("T").Append(ctalkid.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}
}
