/*
 * Holds the result of claiming a daily reward as four ints: accday, rewardbloodgem, rewarditem and
 * successed. The decoded message goes to UserManager.triggerDailyrewardGet. marshal and unmarshal
 * walk the four fields in declaration order, so reordering them changes the wire format.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class ScDailyRewardRet : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114132;
	
	public System.Int32 accday;
	public System.Int32 rewardbloodgem;
	public System.Int32 rewarditem;
	public System.Int32 successed;
	
	public ScDailyRewardRet()
	{
	}
	
	public ScDailyRewardRet(System.Int32 _accday_, System.Int32 _rewardbloodgem_, System.Int32 _rewarditem_, System.Int32 _successed_)
	{
		accday = _accday_;
		rewardbloodgem = _rewardbloodgem_;
		rewarditem = _rewarditem_;
		successed = _successed_;
	}

	/// <summary>
	/// Uses a different handler from the UserManager.Response used by several other messages in
	/// this namespace.
	/// </summary>
	protected override void process() {
		UserManager.triggerDailyrewardGet(this);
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
		_os_.marshal(rewardbloodgem);
		_os_.marshal(rewarditem);
		_os_.marshal(successed);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		accday = _os_.unmarshal_int();
		rewardbloodgem = _os_.unmarshal_int();
		rewarditem = _os_.unmarshal_int();
		successed = _os_.unmarshal_int();
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScDailyRewardRet _o_ = _o1_ as com.syvanex.user.ScDailyRewardRet;
		if (_o_ == null) return false;
		if (accday != _o_.accday) return false;
		if (rewardbloodgem != _o_.rewardbloodgem) return false;
		if (rewarditem != _o_.rewarditem) return false;
		if (successed != _o_.successed) return false;
		return true;
	}

	public override int GetHashCode()
	{
		// Adds all four fields; accday 2, rewardbloodgem 50, rewarditem 0 and successed 1 hash to
		// 53.
		int _h_ = 0;
		_h_ += accday;
		_h_ += rewardbloodgem;
		_h_ += rewarditem;
		_h_ += successed;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(accday).Append(",");
		_sb_.Append(rewardbloodgem).Append(",");
		_sb_.Append(rewarditem).Append(",");
		_sb_.Append(successed).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares field by field in declaration order and stops at the first field that differs; if
	/// all four match, it returns 0.
	/// </summary>
	public int CompareTo(com.syvanex.user.ScDailyRewardRet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = accday - _o_.accday;
		if (0 != _c_) return _c_;
		_c_ = rewardbloodgem - _o_.rewardbloodgem;
		if (0 != _c_) return _c_;
		_c_ = rewarditem - _o_.rewarditem;
		if (0 != _c_) return _c_;
		_c_ = successed - _o_.successed;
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
            return new com.syvanex.user.ScDailyRewardRet();
		}
	}
}
}
