/*
 * Packs two strings and an int (password, username and rejoin) into an OctetsStream and back, with
 * the strings as UTF-16 and in that order. process is empty, so nothing happens when one arrives.
 * The nested Factory returns instances whose strings start empty.
 */
namespace com.syvanex.login
{
public class CsLogin : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179649;

	public string password;
	public string username;
	public int rejoin;

	public CsLogin()
	{
		password = ""; 
		username = ""; 
	}

	public CsLogin(string _password_, string _username_, int _rejoin_)
	{
		password = _password_;
		username = _username_;
		rejoin = _rejoin_;
	}

	protected override void process()
	{
		
	}

	public override int getType()
	{
		return 1179649;
	}



	public bool _validator_()
	{
		return true;
	}


	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// Password goes on the wire before username, and unmarshal reads them in the same order.
		_os_.marshal(password, "utf-16");
		_os_.marshal(username, "utf-16");
		_os_.marshal(rejoin);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		password = _os_.unmarshal_String("utf-16");
		username = _os_.unmarshal_String("utf-16");
		rejoin = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is CsLogin)
		{
			CsLogin _o_ = (CsLogin)_o1_;
			if (!password.Equals(_o_.password)) return false;
			if (!username.Equals(_o_.username)) return false;
			if (this.rejoin != _o_.rejoin) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		// Both string hashes and rejoin are summed, so a change in any one of the three fields
		// normally changes the hash.
		_h_ += this.password.GetHashCode();
		_h_ += this.username.GetHashCode();
		_h_ += this.rejoin;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// Only lengths are printed: password "abc", username "bob" and rejoin 1 give "(T3,T3,1,)".
		_sb_.Append("T").Append(this.password.Length).Append(",");
		_sb_.Append("T").Append(this.username.Length).Append(",");
		_sb_.Append(this.rejoin).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new CsLogin();
		}
	}
}
}
