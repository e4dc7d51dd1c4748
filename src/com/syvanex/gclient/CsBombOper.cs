/*
 * Sends a role id and an operation code. marshal writes roleid then operate, unmarshal reads them
 * in that order, and the nested Factory hands unmarshal an empty object to fill. The OPER_
 * constants, valued one through eight, are declared alongside operate, though no code in this
 * class reads them or limits operate to that range.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsBombOper : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441925;

	public const int OPER_ADDING= 1;
	public const int OPER_ADDED= 2;
	public const int OPER_ADDING_CANCEL= 3;
	public const int OPER_REMOVE= 4;
	public const int OPER_REMOVED= 5;
	public const int OPER_REMOVE_CANCEL= 6;
	public const int OPER_PICKUP= 7;
	public const int OPER_GIVEUP= 8;
	public int roleid;
	public int operate;

	public CsBombOper()
	{
	}

	public CsBombOper(int _roleid_ , int _operate_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
		operate = _operate_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Returns true for any operate value, including ones outside the OPER_ constants.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(operate);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		operate = _os_.unmarshal_int();
		return _os_;
	}

	#endregion

	#region Common
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}

		if (_o1_ is CsBombOper)
		{
			CsBombOper _o_ = (CsBombOper)_o1_;
			if (roleid != _o_.roleid) return false;
			if (operate != _o_.operate) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds roleid and operate, so roleid 10 with OPER_ADDED (2) hashes to 12, the same as roleid
	/// 11 with OPER_ADDING (1).
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += operate;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(operate).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Sorts by roleid, then by operate. The result is the difference of the first pair that
	/// differs, not just -1, 0 or 1.
	/// </summary>
	public int CompareTo(CsBombOper _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = operate - _o_.operate;
		if (0 != _c_) return _c_;
		return _c_;
	}
	#endregion
	public class Factory : com.syvanex.io.IFactory
	{
		public Factory() {
		}

		public xio.Protocol Create()
		{
			return new CsBombOper();
		}
	}
}
}
