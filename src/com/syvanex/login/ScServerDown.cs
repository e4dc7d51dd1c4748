/*
 * Carries one UTF-16 string, info, through an OctetsStream in both directions. process is empty,
 * so receipt itself triggers nothing, and the nested Factory creates instances whose info starts
 * empty.
 */
namespace com.syvanex.login
{
public class ScServerDown : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179654;

	public string info;

	public ScServerDown()
	{
		info = ""; 
	}

    public ScServerDown(string _info_)
    {
        info = _info_;
    }

	protected override void process()
	{
       
	}

	public override int getType()
	{
		return 1179654;
	}

	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// Written with the same encoding name that unmarshal reads with; both must match.
		_os_.marshal(info, "utf-16");
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		info = _os_.unmarshal_String("utf-16");
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is ScServerDown)
		{
			ScServerDown _o_ = (ScServerDown)_o1_;
			// Uses the string Equals overload, an ordinal comparison, so texts that differ only in
			// case make the messages unequal.
			if (!info.Equals(_o_.info)) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.info.GetHashCode();
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// info "maintenance" prints "(T11,)", the length only.
		_sb_.Append("T").Append(this.info.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new ScServerDown();
		}
	}
}
}
