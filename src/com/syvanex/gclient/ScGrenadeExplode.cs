/*
 * Handles a grenade explosion on the client. process converts the Vec3 position to a Unity vector
 * and lets the logged projectile matching grenadeid and serial explode if one is found. It then
 * passes the same data with the damage targets to ClientManager.GrenadeExplode. The wire form is
 * roleid, pos, grenadeid, serial and a count-prefixed list of TargetDamage entries.
 */
namespace com.syvanex.gclient {

using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

public class ScGrenadeExplode : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441910;
	public int roleid;
	public Vec3 pos;
	public int grenadeid;
	public int serial;
	public List<TargetDamage> targets;

	/// <summary>
	/// pos and targets are allocated here because unmarshal fills pos in place and adds to targets;
	/// without them it would throw on a null reference.
	/// </summary>
	public ScGrenadeExplode() {
		pos = new Vec3();
		targets = new List<TargetDamage>();
	}

	public ScGrenadeExplode(int _roleid_, Vec3 _pos_, int _grenadeid_, int _serial_, List<TargetDamage> _targets_) {
		roleid = _roleid_;
		pos = _pos_;
		grenadeid = _grenadeid_;
		serial = _serial_;
		targets = _targets_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		UnityEngine.Vector3 owner = BeanConverter.toVector3(pos);
		// The lookup can miss, so the explode call is guarded, but ClientManager.GrenadeExplode
		// below runs either way.
		AProjectile grenade = ProjectileLogger.Get(grenadeid, serial);
		if (grenade != null) {
			grenade.Explode(roleid, owner);
		}
		ClientManager.GrenadeExplode(roleid, grenadeid, serial, owner, targets);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Valid only when pos and every target pass their own checks; an empty target list passes.
	/// </summary>
	public bool _validator_() {
		if (!pos._validator_()) return false;
		foreach (TargetDamage _v_ in targets) {
			if (!_v_._validator_()) return false;
		}
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(pos);
		_os_.marshal(grenadeid);
		_os_.marshal(serial);
		// The element count goes first so unmarshal knows how many TargetDamage entries follow.
		_os_.compact_uint32(targets.Count);
		foreach (TargetDamage _v_ in targets) {
			_os_.marshal(_v_);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		pos.unmarshal(_os_);
		grenadeid = _os_.unmarshal_int();
		serial = _os_.unmarshal_int();
		{ for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) {
			TargetDamage _v_ = new TargetDamage();
			_v_.unmarshal(_os_);
			targets.Add(_v_);
		}}
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScGrenadeExplode) {
			ScGrenadeExplode _o_ = (ScGrenadeExplode)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (grenadeid != _o_.grenadeid) return false;
			if (serial != _o_.serial) return false;
			if (!targets.Equals(_o_.targets)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += grenadeid;
		_h_ += serial;
		_h_ += targets.GetHashCode();
		return _h_;
	}

	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(grenadeid).Append(",");
		_sb_.Append(serial).Append(",");
		_sb_.Append(targets).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScGrenadeExplode();
		}
	}
}

}
