/*
 * Sends a role id with a finishtimes count as two ints. marshal writes roleid then finishtimes,
 * and unmarshal reads them in that order. Equality, hashing, text and ordering all use both
 * fields, and the nested Factory gives unmarshal an empty object to fill.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsFillBulletStop : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441945;

	public int roleid;
	public int finishtimes;

	public CsFillBulletStop()
	{
	}

	public CsFillBulletStop(int _roleid_ , int _finishtimes_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
		finishtimes = _finishtimes_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Accepts any finishtimes, including zero or negative values.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(finishtimes);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		finishtimes = _os_.unmarshal_int();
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

		if (_o1_ is CsFillBulletStop)
		{
			CsFillBulletStop _o_ = (CsFillBulletStop)_o1_;
			if (roleid != _o_.roleid) return false;
			if (finishtimes != _o_.finishtimes) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums both fields, so roleid 2 with finishtimes 3 and roleid 3 with finishtimes 2 both hash
	/// to 5.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += finishtimes;
		return _h_;
	}

	/// <summary>
	/// roleid 2 and finishtimes 3 print as "(2,3,)".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(finishtimes).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// finishtimes is compared only when roleid ties. For example, roleid 2 with finishtimes 3
	/// against roleid 2 with finishtimes 1 returns 2.
	/// </summary>
	public int CompareTo(CsFillBulletStop _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = finishtimes - _o_.finishtimes;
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
			return new CsFillBulletStop();
		}
	}
}
}
