/*
 * Wraps one int medal value as a protocol message. marshal writes it and unmarshal reads it back
 * with unmarshal_int, so both sides must agree on that single int field. process is empty, and
 * Factory supplies blank instances for decoding.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class HideMedal : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114120;
	
	public System.Int32 medal;
	
	public HideMedal()
	{
	}
	
	public HideMedal(System.Int32 _medal_)
	{
		medal = _medal_;
	}

	protected override void process() {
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
		_os_.marshal(medal);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		medal = _os_.unmarshal_int();
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.HideMedal _o_ = _o1_ as com.syvanex.user.HideMedal;
		if (_o_ == null) return false;
		if (medal != _o_.medal) return false;
		return true;
	}

	/// <summary>
	/// The hash is just the medal value; medal 7 hashes to 7, matching Equals, which compares only
	/// medal.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += medal;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(medal).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Returns medal minus the other medal; 2 against 5 gives -3.
	/// </summary>
	public int CompareTo(com.syvanex.user.HideMedal _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = medal - _o_.medal;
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
            return new com.syvanex.user.HideMedal();
		}
	}
}
}
