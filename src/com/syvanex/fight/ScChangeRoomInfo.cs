/*
 * Wraps a single com.syvanex.room.RoomInfo as protocol message 1245212 and passes it to
 * FightManager.Response when processed. Serialization, validation, equality, hashing and text
 * output all delegate to the nested RoomInfo.
 */
using System;
using com.syvanex.io;
using com.syvanex.fight;

namespace com.syvanex.fight
{
//1245212
public class ScChangeRoomInfo : xio.Protocol
{
	public class Factory : IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScChangeRoomInfo();
		}
	}

	public const int PROTOCOL_TYPE = 1245212;
	public com.syvanex.room.RoomInfo roominfo;

	public ScChangeRoomInfo()
	{
		// unmarshal decodes into this pre-built RoomInfo, so the default constructor must create
		// one before a Factory-made instance can be read.
		roominfo = new com.syvanex.room.RoomInfo();
	}

	public ScChangeRoomInfo(com.syvanex.room.RoomInfo _roominfo_)
	{
		roominfo = _roominfo_;
	}

	protected override void process()
	{
        FightManager.Response(this);
	}

	public override int getType()
	{
		return 1245212;
	}

	public bool _validator_()
	{
		// The message is valid only when its RoomInfo passes its own _validator_.
		if (!roominfo._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roominfo);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roominfo.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;
		if (_o1_ is ScChangeRoomInfo)
		{
			var _o_ = (ScChangeRoomInfo)_o1_;
			if (!roominfo.Equals(_o_.roominfo)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roominfo.GetHashCode();
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roominfo).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}
}
