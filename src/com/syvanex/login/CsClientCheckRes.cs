/*
 * Carries a single int result as a protocol message: marshal writes it to an OctetsStream and
 * unmarshal reads it back, while the nested Factory supplies blank instances. Receiving one does
 * nothing, because process has an empty body.
 */
namespace com.syvanex.login
{
public class CsClientCheckRes : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179659;

	public int result;

	public CsClientCheckRes()
	{
	}

	public CsClientCheckRes(int _result_)
	{
		result = _result_;
	}

	protected override void process()
	{
	}

	/// <summary>
	/// Returns the same value as PROTOCOL_TYPE, and the two literals must be kept equal.
	/// </summary>
	public override int getType()
	{
		return 1179659;
	}


	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.result);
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
		else if (_o1_ is CsClientCheckRes)
		{
			CsClientCheckRes _o_ = (CsClientCheckRes)_o1_;
			if (this.result != _o_.result) return false;
			return true;
		}

		return false;
	}


	/// <summary>
	/// The hash is simply result, so two equal messages always hash alike.
	/// </summary>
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
		// For result 7 the output is "(7,)", with a trailing comma before the closing bracket.
		_sb_.Append(this.result).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public int CompareTo(CsClientCheckRes _o_)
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
			return new CsClientCheckRes();
		}
	}
}
}
