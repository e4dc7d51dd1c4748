/*
 * Wraps a single int, cashitemid, as a protocol message that is marshalled to and unmarshalled
 * from an OctetsStream. process is empty, so receiving one has no effect, and the nested Factory
 * returns blank instances with cashitemid 0.
 */
namespace com.syvanex.shop
{
public class CsAddCashReq : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048580;

	public int cashitemid;

	public CsAddCashReq()
	{
	}

	public CsAddCashReq(int _cashitemid_)
	{
		cashitemid = _cashitemid_;
	}

	protected override void process()
	{
       
	}

	/// <summary>
	/// Returns the literal held in PROTOCOL_TYPE, and both must stay the same.
	/// </summary>
	public override int getType()
	{
		return 1048580;
	}

	public bool _validator_()
	{
		return true;
	}


	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.cashitemid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		cashitemid = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is CsAddCashReq)
		{
			CsAddCashReq _o_ = (CsAddCashReq)_o1_;
			if (this.cashitemid != _o_.cashitemid) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.cashitemid;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// For cashitemid 12 the output is "(12,)".
		_sb_.Append(this.cashitemid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	/// <summary>
	/// Returns the difference of the cashitemid values, e.g. 12 against 20 gives -8; an instance
	/// compared with itself returns 0 directly.
	/// </summary>
	public int CompareTo(CsAddCashReq _o_)
	{
		if (_o_ == (object)this)return 0;
		int _c_ = 0;
		_c_ = this.cashitemid - _o_.cashitemid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new CsAddCashReq();
		}
	}
}
}
