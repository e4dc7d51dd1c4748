/*
 * Carries retcode, roleid and a reserved byte buffer; on receipt process hands the whole message
 * to GsServer.Instance.OnLoginRet. The JOIN_ constants name retcode values 1 to 7. The wire order
 * is retcode, roleid, then reserved, and unmarshal reads in the same order. The nested Factory
 * yields instances whose reserved starts as an empty Octets.
 */
namespace com.syvanex.login
{
public class ScLoginRet : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179650;

	public const int JOIN_PASSWORD_ERROR = 1; 
	public const int JOIN_NOUSER_ERROR = 2; 
	public const int JOIN_TIMEOUT_ERROR = 3; 
	public const int JOIN_AUTH_ERROR = 4; 
	public const int JOIN_NO_ROLE = 5; 
	public const int JOIN_FULL = 6; 
	public const int JOIN_FORCE = 7; 

	public int retcode;
	public int roleid;

	public com.syvanex.io.Octets reserved;

	public ScLoginRet()
	{
		// reserved starts empty so Equals, GetHashCode and ToString can use it on a fresh
		// instance.
		reserved = new com.syvanex.io.Octets(); 
	}

	public ScLoginRet(int _retcode_, int _roleid_, com.syvanex.io.Octets _reserved_)
	{
		retcode = _retcode_;
		roleid = _roleid_;
		reserved = _reserved_;
	}

	protected override void process()
	{
		GsServer.Instance.OnLoginRet(this);
	}

	public override int getType()
	{
		return 1179650;
	}


	public bool _validator_()
	{
		return true;
	}


	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(retcode);
		_os_.marshal(roleid);
		_os_.marshal(reserved);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		retcode = _os_.unmarshal_int();
		roleid = _os_.unmarshal_int();
		reserved = _os_.unmarshal_Octets();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is ScLoginRet)
		{
			ScLoginRet _o_ = (ScLoginRet)_o1_;
			if (this.retcode != _o_.retcode) return false;
			if (this.roleid != _o_.roleid) return false;
			// The buffer is compared with Octets.Equals, so this check follows that type's notion
			// of equality.
			if (!reserved.Equals(_o_.reserved)) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.retcode;
		_h_ += this.roleid;
		_h_ += this.reserved.GetHashCode();
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.retcode).Append(",");
		_sb_.Append(this.roleid).Append(",");
		// A 0-byte reserved with retcode 6 and roleid 0 prints "(6,0,B0,)".
		_sb_.Append("B").Append(this.reserved.size()).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new ScLoginRet();
		}
	}
}
}
