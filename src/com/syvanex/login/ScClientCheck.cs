/*
 * Carries a byte buffer, code, and an int, par; on receipt process passes the whole message to
 * UserManager.Response. marshal writes code then par, and unmarshal reads them back in that order.
 * The nested Factory supplies instances whose code starts as an empty Octets.
 */
namespace com.syvanex.login
{
public class ScClientCheck : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179658;

	public com.syvanex.io.Octets code;
	public int par;

	public ScClientCheck()
	{
		// An empty Octets instead of null lets Equals, GetHashCode and ToString run on a fresh
		// instance.
		code = new com.syvanex.io.Octets(); 
	}

	public ScClientCheck(com.syvanex.io.Octets _code_, int _par_)
	{
		code = _code_;
		par = _par_;
	}

	protected override void process()
	{
		UserManager.Response(this);
	}

	public override int getType()
	{
		return 1179658;
	}


	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.code);
		_os_.marshal(this.par);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		code = _os_.unmarshal_Octets();
		par = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is ScClientCheck)
		{
			ScClientCheck _o_ = (ScClientCheck)_o1_;
			if (!code.Equals(_o_.code)) return false;
			if (this.par != _o_.par) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.code.GetHashCode();
		_h_ += this.par;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// Prints B and the buffer size rather than its bytes, e.g. a 16-byte code with par 2 gives
		// "(B16,2,)".
		_sb_.Append("B").Append(this.code.size()).Append(",");
		_sb_.Append(this.par).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new ScClientCheck();
		}
	}
}
}
