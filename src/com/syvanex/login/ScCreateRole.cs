/*
 * Carries a single int, result, and on receipt process forwards the message to
 * UserManager.onRoleCreateResult. The ERR_ constants name particular result values. result is
 * written and read as one int through the OctetsStream, and the nested Factory yields blank
 * instances.
 */
namespace com.syvanex.login
{
public class ScCreateRole : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179653;

	/// <summary>
	/// Each constant has its own value from 1 to 6 for comparison with result, so a new one needs a
	/// value not yet used.
	/// </summary>
	public const int ERR_DUPLICATENAME = 1; 
	public const int ERR_EXIST = 2; 
	public const int ERR_ICON = 3; 
	public const int ERR_ACTOR = 4; 
	public const int ERR_WRONGNAME = 5; 
	public const int ERR_NOT_DORSALIO = 6; 

	public int result;

	public ScCreateRole()
	{
	}

	public ScCreateRole(int _result_)
	{
		result = _result_;
	}

	protected override void process()
	{
		UserManager.onRoleCreateResult(this);
	}

	public override int getType()
	{
		return 1179653;
	}

	public bool _validator_()
	{
		return true;
	}


	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(result);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is ScCreateRole)
		{
			ScCreateRole _o_ = (ScCreateRole)_o1_;
			if (this.result != _o_.result) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.result;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.result).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	/// <summary>
	/// The sign of the result difference gives the order: ERR_ICON (3) against ERR_EXIST (2)
	/// returns 1.
	/// </summary>
	public int CompareTo(ScCreateRole _o_)
	{
		if (_o_ == (object)this)return 0;
		int _c_ = 0;
		_c_ = this.result - _o_.result;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new ScCreateRole();
		}
	}
}
}
