/*
 * Society message returning a role id with a result code, both sent as ints in that order and
 * handed to SocietyManager.Response on processing. ERR_JOINED names the code 1; other codes have
 * no constant here.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScRefuseJoinRet : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310747;
	/// <summary>
	/// Named value for retcode 1; this class itself never compares against it.
	/// </summary>
	public const int ERR_JOINED = 1;

	public int roleid;
	public int retcode;

	public ScRefuseJoinRet()
	{
	}

	public ScRefuseJoinRet(int _roleid_, int _retcode_)
	{
		roleid = _roleid_;
		retcode = _retcode_;
	}

	protected override void process()
	{
		// protocol handle
		SocietyManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(retcode);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		// Reads in the same order marshal writes, roleid first and then retcode.
		roleid = _os_.unmarshal_int();
		retcode = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRefuseJoinRet)
		{
			ScRefuseJoinRet _o_ = (ScRefuseJoinRet)_o1_;
			if (roleid != _o_.roleid) return false;
			if (retcode != _o_.retcode) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// The hash is roleid plus retcode, so 10 and 1 give 11.
		int _h_ = 0;
		_h_ += roleid;
		_h_ += retcode;
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(retcode).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by roleid, then by retcode on a tie: (3,0) against (3,1) yields -1.
	/// </summary>
	public int CompareTo(ScRefuseJoinRet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScRefuseJoinRet();
		}
	}
}
}
