/*
 * Carries a thrown grenade's role id, start position, velocity, grenade id and serial to the
 * client, where process passes the whole message to ClientManager.GrenadeThrow. marshal and
 * unmarshal use the fixed order roleid, pos, speed, grenadeid, serial, with the two Vec3 values
 * encoded by their own routines. The same grenadeid and serial pair appears in ScGrenadeExplode,
 * where it is used to look up the logged projectile.
 */
namespace com.syvanex.gclient {
using System;
using System.Text;
using com.syvanex.io;

public class ScGrenadeThrow : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441908;
	public int roleid;
	public Vec3 pos;
	public Vec3 speed;
	public int grenadeid;
	/// <summary>
	/// 流水号，用来区分相同的投掷物
	/// </summary>
	public int serial;

	/// <summary>
	/// Both Vec3 fields are created up front because unmarshal decodes into them in place rather
	/// than assigning new objects.
	/// </summary>
	public ScGrenadeThrow() {
		pos = new Vec3();
		speed = new Vec3();
	}

	public ScGrenadeThrow(int _roleid_, Vec3 _pos_, Vec3 _speed_, int _grenadeid_, int _serial_) {
		roleid = _roleid_;
		pos = _pos_;
		speed = _speed_;
		grenadeid = _grenadeid_;
		serial = _serial_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		ClientManager.GrenadeThrow(this);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Checks only the nested vectors; the int fields accept any value.
	/// </summary>
	public bool _validator_() {
		if (!pos._validator_()) return false;
		if (!speed._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(pos);
		_os_.marshal(speed);
		_os_.marshal(grenadeid);
		_os_.marshal(serial);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		pos.unmarshal(_os_);
		speed.unmarshal(_os_);
		grenadeid = _os_.unmarshal_int();
		serial = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScGrenadeThrow) {
			ScGrenadeThrow _o_ = (ScGrenadeThrow)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (!speed.Equals(_o_.speed)) return false;
			if (grenadeid != _o_.grenadeid) return false;
			if (serial != _o_.serial) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += speed.GetHashCode();
		_h_ += grenadeid;
		_h_ += serial;
		return _h_;
	}

	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(speed).Append(",");
		_sb_.Append(grenadeid).Append(",");
		_sb_.Append(serial).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

		/// <summary>
		/// Compares field by field in wire order, delegating the vectors to Vec3.CompareTo; the
		/// first nonzero result decides, so two throws that differ only in serial, 5 against 7,
		/// compare as -2.
		/// </summary>
		public int CompareTo(ScGrenadeThrow _o_) {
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
			_c_ = serial - _o_.serial;
			if (0 != _c_) return _c_;
			return _c_;
		}

	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScGrenadeThrow();
		}
	}
}

}
