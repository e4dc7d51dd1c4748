/*
 * A single-field message holding only a role id. marshal writes roleid as one int, unmarshal reads
 * it back, and the nested Factory supplies the blank instance to read into.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsFillBullet : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441934;

	public int roleid;

	public CsFillBullet()
	{
	}

	public CsFillBullet(int _roleid_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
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

		if (_o1_ is CsFillBullet)
		{
			CsFillBullet _o_ = (CsFillBullet)_o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The hash is roleid itself, so two messages collide only when they are equal.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		return _h_;
	}

	/// <summary>
	/// roleid 42 prints as "(42,)".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Reduces to roleid minus the other roleid, so 5 against 8 gives -3.
	/// </summary>
	public int CompareTo(CsFillBullet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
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
			// The new object's roleid stays zero until unmarshal sets it.
			return new CsFillBullet();
		}
	}
}
}
