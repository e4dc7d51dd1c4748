/*
 * Carries a remaining time and a UTF-16 reason text. On receipt, process calls
 * GsServer.Instance.TriggerForbiden with the reason first and remaintime second, the reverse of
 * their wire order. marshal writes remaintime then reason, and unmarshal reads them back the same
 * way.
 */
namespace com.syvanex.login
{
public class ScRoleForbid : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179656;

	public int remaintime;
	public string reason;

	public ScRoleForbid()
	{
		// Empty rather than null, so the string members used by Equals, GetHashCode and ToString
		// work on a blank instance.
		reason = ""; 
	}

	public ScRoleForbid(int _remaintime_, string _reason_)
	{
		remaintime = _remaintime_;
		reason = _reason_;
	}

	protected override void process()
	{
		GsServer.Instance.TriggerForbiden(reason, remaintime);
	}

	public override int getType()
	{
		return 1179656;
	}


	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.remaintime);
		_os_.marshal(this.reason, "utf-16");
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		remaintime = _os_.unmarshal_int();
		reason = _os_.unmarshal_String("utf-16");
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is ScRoleForbid)
		{
			ScRoleForbid _o_ = (ScRoleForbid)_o1_;
			if (this.remaintime != _o_.remaintime) return false;
			if (!reason.Equals(_o_.reason)) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.remaintime;
		_h_ += this.reason.GetHashCode();
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.remaintime).Append(",");
		// remaintime 60 with reason "spam" prints "(60,T4,)"; only the text length appears.
		_sb_.Append("T").Append(this.reason.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new ScRoleForbid();
		}
	}
}
}
