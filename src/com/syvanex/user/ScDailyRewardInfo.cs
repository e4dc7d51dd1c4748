/*
 * Reports daily reward state as two ints, accday and rewarded, and passes the decoded message to
 * UserManager.Response. marshal writes accday then rewarded, and unmarshal reads them back in that
 * order, so the field order is the wire format.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class ScDailyRewardInfo : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114133;
	
	public System.Int32 accday;
	public System.Int32 rewarded;
	
	public ScDailyRewardInfo()
	{
	}
	
	public ScDailyRewardInfo(System.Int32 _accday_, System.Int32 _rewarded_)
	{
		accday = _accday_;
		rewarded = _rewarded_;
	}

	protected override void process() {
		UserManager.Response(this);
	}
	

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}
	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(accday);
		_os_.marshal(rewarded);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		accday = _os_.unmarshal_int();
		rewarded = _os_.unmarshal_int();
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScDailyRewardInfo _o_ = _o1_ as com.syvanex.user.ScDailyRewardInfo;
		if (_o_ == null) return false;
		if (accday != _o_.accday) return false;
		if (rewarded != _o_.rewarded) return false;
		return true;
	}

	public override int GetHashCode()
	{
		// The hash is the sum of both fields; accday 4 with rewarded 1 hashes to 5.
		int _h_ = 0;
		_h_ += accday;
		_h_ += rewarded;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(accday).Append(",");
		_sb_.Append(rewarded).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares accday first, then rewarded. With accday 3 on both sides and rewarded 1 against 0,
	/// it returns 1.
	/// </summary>
	public int CompareTo(com.syvanex.user.ScDailyRewardInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = accday - _o_.accday;
		if (0 != _c_) return _c_;
		_c_ = rewarded - _o_.rewarded;
		if (0 != _c_) return _c_;
		return _c_;
	}
	public class Factory : global::com.syvanex.io.IFactory
	{
		public Factory()
		{
		}
		public global::xio.Protocol Create()
		{
            return new com.syvanex.user.ScDailyRewardInfo();
		}
	}
}
}
