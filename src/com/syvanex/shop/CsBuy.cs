/*
 * Carries an item id and a count as two ints, written to and read from an OctetsStream in that
 * order. process is empty, and the nested Factory supplies blank instances.
 */
namespace com.syvanex.shop
{
public class CsBuy : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048577;

	public int id;
	public int count;

	public CsBuy()
	{
	}

	public CsBuy(int _id_, int _count_)
	{
		id = _id_;
		count = _count_;
	}

	protected override void process()
	{
       
	}

	public override int getType()
	{
		return 1048577;
	}

    public bool _validator_()
    {
        return true;
    }


	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.id);
		_os_.marshal(this.count);
		return _os_;
	}

	/// <summary>
	/// Must read id before count, the order in which marshal writes them.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		id = _os_.unmarshal_int();
		count = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is CsBuy)
		{
			CsBuy _o_ = (CsBuy)_o1_;
			if (this.id != _o_.id) return false;
			if (this.count != _o_.count) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.id;
		// The hash is the sum of the two, so id 3 with count 1 and id 1 with count 3 share a hash.
		_h_ += this.count;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.id).Append(",");
		_sb_.Append(this.count).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	/// <summary>
	/// Compares id first and uses count only on a tie: (4,2) against (4,5) returns -3.
	/// </summary>
	public int CompareTo(CsBuy _o_)
	{
		if (_o_ == (object)this)return 0;
		int _c_ = 0;
		_c_ = this.id - _o_.id;
		if (0 != _c_) return _c_;
		_c_ = this.count - _o_.count;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new CsBuy();
		}
	}
}
}
