/*
 * Carries one int sex value as a protocol message identified by PROTOCOL_TYPE. marshal and
 * unmarshal move that single field through an OctetsStream in the same order. The nested Factory
 * builds empty instances for the decoder to fill, and process does nothing when this message
 * arrives.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class CsSetSex : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114156;
	
	/// <summary>
	/// MALE and FEMALE name the values meant for sex. Nothing here checks that sex holds one of
	/// them, and _validator_ accepts any value.
	/// </summary>
	public const int MALE = 0;
	public const int FEMALE = 1;
	
	public System.Int32 sex;
	
	public CsSetSex()
	{
	}
	
	public CsSetSex(System.Int32 _sex_)
	{
		sex = _sex_;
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
		_os_.marshal(sex);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		sex = _os_.unmarshal_int();
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.CsSetSex _o_ = _o1_ as com.syvanex.user.CsSetSex;
		if (_o_ == null) return false;
		if (sex != _o_.sex) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += sex;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(sex).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(com.syvanex.user.CsSetSex _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// A negative result sorts this instance first; for example, sex 0 against 1 gives -1.
		_c_ = sex - _o_.sex;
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
            return new com.syvanex.user.CsSetSex();
		}
	}
}
}
