/*
 * Response message 1245186 that returns one room id, which process forwards to
 * FightManager.Response. The Factory supplies an instance with roomid 0, which unmarshal
 * overwrites with the single int that marshal writes.
 */
using com.syvanex.io;
using System;

namespace com.syvanex.fight
{
//1245186
public class ScCreateRoomRes : xio.Protocol
{
	public class Factory : IFactory
	{
	        public Factory()
	        {
	        }
	        public xio.Protocol Create()
	        {
	            return new ScCreateRoomRes();
	        }
	}

    public const int PROTOCOL_TYPE = 1245186;
	public int roomid;

    public ScCreateRoomRes()
    {
        
    }

	
	public ScCreateRoomRes(int _roomid_)
	{
		roomid = _roomid_;
	}

	protected override void process()
    {
        FightManager.Response(this);
    }

	public override int getType()
	{
	    return 1245186;
	}
	
	public  bool _validator_()
	{
		return true;
	}
	
	public override OctetsStream marshal(OctetsStream _os_)
	{
		// The id is the entire payload, so marshal and unmarshal must each stay one int for both
		// ends to agree on the wire form.
		_os_.marshal(roomid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roomid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true; 
		if (_o1_ is ScCreateRoomRes) 
		{
			var _o_ = (ScCreateRoomRes)_o1_;
			if (roomid != _o_.roomid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_=0;
		_h_+=roomid;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public  int CompareTo(ScCreateRoomRes _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Ordering is by roomid alone: 10 against 4 yields 6, and equal ids yield 0.
		_c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}
