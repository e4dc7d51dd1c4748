/*
 * Carries one int, kickoutid, as protocol type 1245229 and routes it to RankManager.Response when
 * processed. The Factory's empty instance holds kickoutid 0 until unmarshal reads the single int
 * that marshal writes.
 */
using com.syvanex.io;
using System;

namespace com.syvanex.fight
{
//1245229
public class RankKickout : xio.Protocol
{
	public class Factory : IFactory
	{
	        public Factory()
	        {
	        }
	        public xio.Protocol Create()
	        {
	            return new RankKickout();
	        }
	}

    public const int PROTOCOL_TYPE = 1245229;
	public int kickoutid;

    public RankKickout()
    {
        
    }

	
	public RankKickout(int _kickoutid_)
	{
		kickoutid = _kickoutid_;
	}

	protected override void process()
    {
        RankManager.Response(this);
    }

	public override int getType()
	{
	    return 1245229;
	}
	
	public  bool _validator_()
	{
		return true;
	}
	
	public override OctetsStream marshal(OctetsStream _os_)
	{
		// The wire form is just this one int, so any new field must be added at the same position
		// in both marshal and unmarshal.
		_os_.marshal(kickoutid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		kickoutid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true; 
		if (_o1_ is RankKickout) 
		{
			var _o_ = (RankKickout)_o1_;
			if (kickoutid != _o_.kickoutid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_=0;
		_h_+=kickoutid;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// kickoutid 42 prints as (42,).
		_sb_.Append(kickoutid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public  int CompareTo(RankKickout _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// The result is the raw difference of the ids, so its sign gives the order.
		_c_ = kickoutid - _o_.kickoutid;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}
