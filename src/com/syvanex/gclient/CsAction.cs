/*
 * Sends a role id with an action code as two ints in a fixed order. marshal writes roleid then
 * action, and unmarshal must read them back in the same order. The ACT_ constants are declared
 * beside the action field, but nothing here checks action against them.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsAction : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441936;

	public const int ACT_CROUCH= 2;
	public const int ACT_STAND= 3;
	public const int ACT_SHOOT_NONE= 4;
	public int roleid;
	public int action;

	public CsAction()
	{
	}

	public CsAction(int _roleid_ , int _action_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
		action = _action_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Always true, since neither field has a range check here.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(action);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		action = _os_.unmarshal_int();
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

		if (_o1_ is CsAction)
		{
			CsAction _o_ = (CsAction)_o1_;
			if (roleid != _o_.roleid) return false;
			if (action != _o_.action) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums roleid and action, so equal objects hash alike, and roleid 5 with action 2 and roleid 4
	/// with action 3 both give 7.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += action;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(action).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares roleid first and action only when roleid ties, returning the difference of the
	/// first unequal pair.
	/// </summary>
	public int CompareTo(CsAction _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = action - _o_.action;
		if (0 != _c_) return _c_;
		return _c_;
	}
	#endregion
	public class Factory : com.syvanex.io.IFactory
	{
		public Factory() {
		}

		/// <summary>
		/// Returns an instance with both fields at zero, ready for unmarshal.
		/// </summary>
		public xio.Protocol Create()
		{
			return new CsAction();
		}
	}
}
}
