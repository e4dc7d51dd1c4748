/*
 * Describes a throw as a role id, two Vec3 values pos and speed, and a grenade id. marshal writes
 * roleid, pos, speed and grenadeid in that order. unmarshal reads into the same fields in the same
 * order, filling both Vec3 objects in place. Validation, equality, hashing and ordering all hand
 * the vectors to Vec3's own methods.
 */
using System;
using System.Text;

namespace com.syvanex.gclient {
public class CsGrenadeThrow : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441907;

	public int roleid;
	public Vec3 pos;
	public Vec3 speed;
	public int grenadeid;

	/// <summary>
	/// Both vectors are created here because unmarshal reads into them instead of assigning new
	/// ones.
	/// </summary>
	public CsGrenadeThrow()
	{
		// variables declaration & initialization
		pos = new Vec3();
		speed = new Vec3();
	}

	/// <summary>
	/// Stores the given Vec3 references as they are.
	/// </summary>
	public CsGrenadeThrow(int _roleid_ , Vec3 _pos_ , Vec3 _speed_ , int _grenadeid_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
		pos = _pos_;
		speed = _speed_;
		grenadeid = _grenadeid_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Fails as soon as pos fails, without checking speed, so the message passes only when both
	/// vectors pass.
	/// </summary>
	public bool _validator_()
	{
		if (!pos._validator_()) return false;
		if (!speed._validator_()) return false;
		return true;
	}

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(pos);
		_os_.marshal(speed);
		_os_.marshal(grenadeid);
		return _os_;
	}

	/// <summary>
	/// Swapping the pos and speed reads would load each vector with the other's values, since both
	/// have the same type.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		pos.unmarshal(_os_);
		speed.unmarshal(_os_);
		grenadeid = _os_.unmarshal_int();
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

		if (_o1_ is CsGrenadeThrow)
		{
			CsGrenadeThrow _o_ = (CsGrenadeThrow)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (!speed.Equals(_o_.speed)) return false;
			if (grenadeid != _o_.grenadeid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += speed.GetHashCode();
		_h_ += grenadeid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(speed).Append(",");
		_sb_.Append(grenadeid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Ordering goes roleid, pos, speed, then grenadeid, with each later field deciding only on a
	/// tie.
	/// </summary>
	public int CompareTo(CsGrenadeThrow _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = pos.CompareTo(_o_.pos);
		if (0 != _c_) return _c_;
		_c_ = speed.CompareTo(_o_.speed);
		if (0 != _c_) return _c_;
		_c_ = grenadeid - _o_.grenadeid;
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
			return new CsGrenadeThrow();
		}
	}
}
}
