/*
 * Protocol message 1245226 that carries a role id and an enabled value as two ints. Decoding reads
 * roleid then enabled, matching marshal's write order, into a blank instance from the Factory.
 * process forwards the message to RankManager.Response, not FightManager.
 */
using com.syvanex.io;
using System;

namespace com.syvanex.fight
{
//1245226
public class RankEnableInvite : xio.Protocol
{
	public class Factory : IFactory
	{
	        public Factory()
	        {
	        }
	        public xio.Protocol Create()
	        {
	            return new RankEnableInvite();
	        }
	}

    public const int PROTOCOL_TYPE = 1245226;
	public int roleid;
	/// <summary>
	/// enabled is held as an int rather than a bool; nothing here limits it to 0 or 1, and
	/// _validator_ accepts every value.
	/// </summary>
	public int enabled;

    public RankEnableInvite()
    {
        
    }

	
	public RankEnableInvite(int _roleid_, int _enabled_)
	{
		roleid = _roleid_;
		enabled = _enabled_;
	}

	protected override void process()
    {
        RankManager.Response(this);
    }

	public override int getType()
	{
	    return 1245226;
	}
	
	public  bool _validator_()
	{
		return true;
	}
	
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(enabled);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		enabled = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true; 
		if (_o1_ is RankEnableInvite) 
		{
			var _o_ = (RankEnableInvite)_o1_;
			if (roleid != _o_.roleid) return false;
			if (enabled != _o_.enabled) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_=0;
		_h_+=roleid;
		// The hash adds both ints, so roleid 100 with enabled 1 gives 101, the same as roleid 101
		// with enabled 0.
		_h_+=enabled;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(enabled).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public  int CompareTo(RankEnableInvite _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = enabled - _o_.enabled;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}
