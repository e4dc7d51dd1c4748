/*
 * Returns the outcome of redeeming a gift code, together with a card id, as two ints, and passes
 * the decoded message to UserManager.Response. marshal writes result then cardid, and unmarshal
 * reads them in that order. The ERR_ constants list the values result can hold.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class ScChannelGiftCode : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114149;
	
	public const int ERR_SUCCESS = 0;
	public const int ERR_SAMETYPE = 1;
	public const int ERR_NOTEXIST = 2;
	public const int ERR_USED = 3;
	public const int ERR_INVALID = 4;
	
	/// <summary>
	/// Holds one of the ERR_ codes, where zero means success.
	/// </summary>
	public System.Int32 result;
	public System.Int32 cardid;
	
	public ScChannelGiftCode()
	{
	}
	
	public ScChannelGiftCode(System.Int32 _result_, System.Int32 _cardid_)
	{
		result = _result_;
		cardid = _cardid_;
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
		_os_.marshal(result);
		_os_.marshal(cardid);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		cardid = _os_.unmarshal_int();
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScChannelGiftCode _o_ = _o1_ as com.syvanex.user.ScChannelGiftCode;
		if (_o_ == null) return false;
		if (result != _o_.result) return false;
		if (cardid != _o_.cardid) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The hash adds both fields, so result 1 with cardid 5 and result 5 with cardid 1 both
		// hash to 6. Equals still tells them apart.
		_h_ += result;
		_h_ += cardid;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(result).Append(",");
		_sb_.Append(cardid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by result first and uses cardid only when the results tie; (0, 9) against (0, 4)
	/// gives 5.
	/// </summary>
	public int CompareTo(com.syvanex.user.ScChannelGiftCode _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = result - _o_.result;
		if (0 != _c_) return _c_;
		_c_ = cardid - _o_.cardid;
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
            return new com.syvanex.user.ScChannelGiftCode();
		}
	}
}
}
