/*
 * Carries a role id and a float speed. marshal writes roleid then speed, and unmarshal reads an
 * int and then a float in that order, so the field types and order on both sides must match. The
 * nested Factory provides the empty instance that unmarshal fills.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsFall : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441953;

	public int roleid;
	public float speed;

	public CsFall()
	{
	}

	public CsFall(int _roleid_ , float _speed_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
		speed = _speed_;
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
		_os_.marshal(speed);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		speed = _os_.unmarshal_float();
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

		if (_o1_ is CsFall)
		{
			CsFall _o_ = (CsFall)_o1_;
			if (roleid != _o_.roleid) return false;
			// The float comparison here is exact, with no tolerance.
			if (speed != _o_.speed) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		// The cast truncates toward zero, so speeds 2.3 and 2.9 both add 2, and equal objects
		// still hash alike.
		_h_ += (int)speed;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		// speed is appended using the current culture's number formatting.
		_sb_.Append(speed).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	#endregion
	public class Factory : com.syvanex.io.IFactory
	{
		public Factory() {
		}

		public xio.Protocol Create()
		{
			return new CsFall();
		}
	}
}
}
