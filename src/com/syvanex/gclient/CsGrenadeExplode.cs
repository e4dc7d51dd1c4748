/*
 * Describes a grenade event as a role id, a Vec3 position, a grenade id and a serial number.
 * marshal writes them in that order, passing pos to the stream as a whole. unmarshal fills the
 * existing pos in place, so pos must be non-null before reading. _validator_, Equals, GetHashCode
 * and CompareTo hand pos to Vec3's own methods.
 */
using System;
using System.Text;

namespace com.syvanex.gclient {
public class CsGrenadeExplode : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441909;

	public int roleid;
	public Vec3 pos;
	public int grenadeid;
	public int serial;

	/// <summary>
	/// pos is created here because unmarshal writes into it rather than replacing it, and the
	/// Factory relies on this constructor.
	/// </summary>
	public CsGrenadeExplode()
	{
		// variables declaration & initialization
		pos = new Vec3();
	}

	/// <summary>
	/// pos keeps the caller's Vec3 reference, so later changes to that object show up here.
	/// </summary>
	public CsGrenadeExplode(int _roleid_ , Vec3 _pos_ , int _grenadeid_ , int _serial_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
		pos = _pos_;
		grenadeid = _grenadeid_;
		serial = _serial_;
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
		// The message is valid exactly when pos is valid, and the int fields are not checked.
		if (!pos._validator_()) return false;
		return true;
	}

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(pos);
		_os_.marshal(grenadeid);
		_os_.marshal(serial);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		// Reading pos in place between roleid and grenadeid mirrors the write order in marshal.
		pos.unmarshal(_os_);
		grenadeid = _os_.unmarshal_int();
		serial = _os_.unmarshal_int();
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

		if (_o1_ is CsGrenadeExplode)
		{
			CsGrenadeExplode _o_ = (CsGrenadeExplode)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (grenadeid != _o_.grenadeid) return false;
			if (serial != _o_.serial) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += grenadeid;
		_h_ += serial;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(grenadeid).Append(",");
		_sb_.Append(serial).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares roleid, then pos by Vec3.CompareTo, then grenadeid, then serial, stopping at the
	/// first nonzero result.
	/// </summary>
	public int CompareTo(CsGrenadeExplode _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = pos.CompareTo(_o_.pos);
		if (0 != _c_) return _c_;
		_c_ = grenadeid - _o_.grenadeid;
		if (0 != _c_) return _c_;
		_c_ = serial - _o_.serial;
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
			return new CsGrenadeExplode();
		}
	}
}
}
