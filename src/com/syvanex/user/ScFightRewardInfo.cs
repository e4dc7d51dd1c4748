/*
 * Carries three short counters, roomtask, robottask and rangetask, and passes the decoded message
 * to UserManager.Response. Each is written with marshal and read back with unmarshal_short in the
 * same order, so each value is limited to the Int16 range.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class ScFightRewardInfo : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114140;
	
	public System.Int16 roomtask;
	public System.Int16 robottask;
	public System.Int16 rangetask;
	
	public ScFightRewardInfo()
	{
	}
	
	public ScFightRewardInfo(System.Int16 _roomtask_, System.Int16 _robottask_, System.Int16 _rangetask_)
	{
		roomtask = _roomtask_;
		robottask = _robottask_;
		rangetask = _rangetask_;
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
		_os_.marshal(roomtask);
		_os_.marshal(robottask);
		_os_.marshal(rangetask);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		// Reads must follow marshal's order; swapping two lines would swap the decoded counters.
		roomtask = _os_.unmarshal_short();
		robottask = _os_.unmarshal_short();
		rangetask = _os_.unmarshal_short();
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScFightRewardInfo _o_ = _o1_ as com.syvanex.user.ScFightRewardInfo;
		if (_o_ == null) return false;
		if (roomtask != _o_.roomtask) return false;
		if (robottask != _o_.robottask) return false;
		if (rangetask != _o_.rangetask) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The shorts are widened to int before adding, so roomtask 1, robottask 2 and rangetask 3
		// hash to 6.
		_h_ += roomtask;
		_h_ += robottask;
		_h_ += rangetask;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomtask).Append(",");
		_sb_.Append(robottask).Append(",");
		_sb_.Append(rangetask).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Subtracting two shorts yields an int, so the difference always fits. roomtask 3 against 5
	/// returns -2 without looking at the other fields.
	/// </summary>
	public int CompareTo(com.syvanex.user.ScFightRewardInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roomtask - _o_.roomtask;
		if (0 != _c_) return _c_;
		_c_ = robottask - _o_.robottask;
		if (0 != _c_) return _c_;
		_c_ = rangetask - _o_.rangetask;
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
            return new com.syvanex.user.ScFightRewardInfo();
		}
	}
}
}
