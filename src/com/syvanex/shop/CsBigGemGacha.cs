/*
 * Wraps one int, multiple, as a protocol message moved through an OctetsStream in both directions.
 * process does nothing on receipt, and the nested Factory returns instances with multiple 0.
 */
namespace com.syvanex.shop
{
public class CsBigGemGacha : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048656;

	public int multiple;

	public CsBigGemGacha()
	{
	}

	public CsBigGemGacha(int _multiple_)
	{
		multiple = _multiple_;
	}

	protected override void process()
	{
       
	}

	public override int getType()
	{
		return 1048656;
	}

    /// <summary>
    /// Accepts every message, since it returns true unconditionally.
    /// </summary>
    public bool _validator_()
    {
        return true;
    }


	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.multiple);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		multiple = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is CsBigGemGacha)
		{
			CsBigGemGacha _o_ = (CsBigGemGacha)_o1_;
			if (this.multiple != _o_.multiple) return false;
			return true;
		}

		return false;
	}


	/// <summary>
	/// The hash is multiple itself, matching Equals, which compares only that field.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.multiple;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.multiple).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

    /// <summary>
    /// Orders by multiple: 10 against 1 returns 9, so any positive result means this one sorts
    /// later.
    /// </summary>
    public int CompareTo(CsBigGemGacha _o_)
	{
		if (_o_ == (object)this)return 0;
		int _c_ = 0;
		_c_ = this.multiple - _o_.multiple;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new CsBigGemGacha();
		}
	}
}
}
