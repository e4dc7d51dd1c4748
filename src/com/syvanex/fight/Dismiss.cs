/*
 * Single-int protocol message, type 1245202, that carries a room id. The Factory creates an empty
 * instance, unmarshal fills roomid, and process hands the whole message to FightManager.Response.
 */
using com.syvanex.io;
using System;

namespace com.syvanex.fight
{
//1245202
public class Dismiss : xio.Protocol
{
	public class Factory : IFactory
	{
	        public Factory()
	        {
	        }
	        public xio.Protocol Create()
	        {
	            return new Dismiss();
	        }
	}

    public const int PROTOCOL_TYPE = 1245202;
	public int roomid;

    public Dismiss()
    {
        
    }

	
	public Dismiss(int _roomid_)
	{
		roomid = _roomid_;
	}

	protected override void process()
    {
        FightManager.Response(this);
    }

	public override int getType()
	{
	    return 1245202;
	}
	
	public  bool _validator_()
	{
		return true;
	}
	
	public override OctetsStream marshal(OctetsStream _os_)
	{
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
		if (_o1_ is Dismiss) 
		{
			var _o_ = (Dismiss)_o1_;
			if (roomid != _o_.roomid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_=0;
		// With one field the hash is just roomid; for example, 9 hashes to 9.
		_h_+=roomid;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// The output keeps the trailing comma that multi-field messages also use, so roomid 12
		// prints as (12,).
		_sb_.Append(roomid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public  int CompareTo(Dismiss _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// The difference of the two ids decides the order: 5 against 2 gives 3, and equal ids give
		// 0.
		_c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}
