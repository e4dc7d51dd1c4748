/*
 * Reports the outcome of a name change as an int result code and the role name, then passes the
 * decoded message to UserManager.Response. The name travels as a utf-16 string after the result.
 * unmarshal reads the two fields back in that order.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class ScChangeName : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114146;
	
	/// <summary>
	/// These are the codes for result; their positive values differ from the negative name-error
	/// codes in ErrorType.
	/// </summary>
	public const int ERR_SUCCESS = 0;
	public const int ERR_DUPLICATENAME = 1;
	public const int ERR_WRONGNAME = 2;
	public const int ERR_NOMONEY = 3;
	
	public System.Int32 result;
	public System.String rolename;
	
	/// <summary>
	/// Uses an empty name rather than null, because Equals, GetHashCode and ToString all call
	/// members on rolename.
	/// </summary>
	public ScChangeName()
	{
		rolename = "";
	}
	
	public ScChangeName(System.Int32 _result_, System.String _rolename_)
	{
		result = _result_;
		rolename = _rolename_;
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
		_os_.marshal(rolename, "utf-16");
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		rolename = _os_.unmarshal_String("utf-16");
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScChangeName _o_ = _o1_ as com.syvanex.user.ScChangeName;
		if (_o_ == null) return false;
		if (result != _o_.result) return false;
		if (!rolename.Equals(_o_.rolename)) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += result;
		_h_ += rolename.GetHashCode();
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(result).Append(",");
		// Only the name's length is printed, prefixed by T; result 0 with name "Ann" prints
		// "(0,T3,)".
		_sb_.Append("T").Append(rolename.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : global::com.syvanex.io.IFactory
	{
		public Factory()
		{
		}
		public global::xio.Protocol Create()
		{
            return new com.syvanex.user.ScChangeName();
		}
	}
}
}
