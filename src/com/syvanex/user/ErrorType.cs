/*
 * Defines an error-code message with no payload: marshal and unmarshal leave the stream untouched,
 * and process hands the instance to UserManager.ErrorType. The constants are plain codes, zero for
 * success and negatives for failures. None of them are written to or read from the stream.
 */
namespace com.syvanex.user
{
using com.syvanex.io;
public class ErrorType : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114121;
	
	public const int SUCCESS = 0;
	public const int NO_SUCH_ITEM = -1;
	public const int ITEM_COUNT_OVERFLOW = -2;
	public const int INTERNAL_ERROR = -3;
	public const int NO_SUCH_METAL = -4;
	public const int CHEATER = -5;
	public const int NO_MONEY = -6;
	public const int EQUIP_TAB_OVERFLOW = -7;
	public const int RANK_UNDERFLOW = -8;
	public const int ERR_DUPLICATE_NAME = -9;
	public const int ERR_WRONG_NAME = -10;
	
	public ErrorType()
	{
	}
	

	/// <summary>
	/// The handler receives an instance with no fields set, since there is nothing to decode.
	/// </summary>
	protected override void process() {
		UserManager.ErrorType(this);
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
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		return _os_;
	}
    
	/// <summary>
	/// With no fields, any two ErrorType instances compare equal. This matches the constant hash
	/// code of zero and CompareTo returning 0.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ErrorType _o_ = _o1_ as com.syvanex.user.ErrorType;
		if (_o_ == null) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(com.syvanex.user.ErrorType _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}
	public class Factory : global::com.syvanex.io.IFactory
	{
		public Factory()
		{
		}
		public global::xio.Protocol Create()
		{
            return new com.syvanex.user.ErrorType();
		}
	}
}
}
