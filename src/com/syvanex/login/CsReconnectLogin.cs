/*
 * Wraps one int, roleid, as a protocol message that marshals to and from an OctetsStream.
 * Receiving it runs an empty process, and the nested Factory makes blank instances with roleid 0.
 */
namespace com.syvanex.login
{
public class CsReconnectLogin : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179655;

	public int roleid;

	public CsReconnectLogin()
	{
	}

	public CsReconnectLogin(int _roleid_)
	{
		roleid = _roleid_;
	}

	protected override void process()
	{
	}

	/// <summary>
	/// Must return the same number as PROTOCOL_TYPE.
	/// </summary>
	public override int getType()
	{
		return 1179655;
	}



	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.roleid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is CsReconnectLogin)
		{
			CsReconnectLogin _o_ = (CsReconnectLogin)_o1_;
			if (this.roleid != _o_.roleid) return false;
			return true;
		}

		return false;
	}


	/// <summary>
	/// The hash is roleid itself.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.roleid;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// For roleid 42 the output is "(42,)".
		_sb_.Append(this.roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	/// <summary>
	/// Orders by the difference of the roleid values: roleid 10 against 4 returns 6, and an
	/// instance compared with itself returns 0 without subtracting.
	/// </summary>
	public int CompareTo(CsReconnectLogin _o_)
	{
		if (_o_ == (object)this)return 0;
		int _c_ = 0;
		_c_ = this.roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new CsReconnectLogin();
		}
	}
}
}
