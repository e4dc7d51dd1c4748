/*
 * Applies a weapon change for a role on the client: process forwards the slot, the gun id and
 * three ammo counts to ClientManager.GunChange, but only while a level instance exists and is not
 * disposed. The six ints travel in declaration order, written by marshal and read back by
 * unmarshal into a blank instance from Factory. Equality, hashing, ordering and the text form all
 * walk the same six fields.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;

public class ScGunChange : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441933;
	public int roleid;
	public int weaponpos;
	public int gunid;
	public int bulletnum;
	public int sumbulletnum;
	public int maxbulletnum;

	public ScGunChange() {
	}

	public ScGunChange(int _roleid_, int _weaponpos_, int _gunid_, int _bulletnum_, int _sumbulletnum_, int _maxbulletnum_) {
		roleid = _roleid_;
		weaponpos = _weaponpos_;
		gunid = _gunid_;
		bulletnum = _bulletnum_;
		sumbulletnum = _sumbulletnum_;
		maxbulletnum = _maxbulletnum_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		// A message that arrives with no level, or after the level is disposed, is dropped with no
		// other effect.
		if (Level.Instance != null && !Level.Instance.disposed) {
			ClientManager.GunChange(roleid, weaponpos, gunid, bulletnum, sumbulletnum, maxbulletnum);
		}
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(weaponpos);
		_os_.marshal(gunid);
		_os_.marshal(bulletnum);
		_os_.marshal(sumbulletnum);
		_os_.marshal(maxbulletnum);
		return _os_;
	}

	/// <summary>
	/// Reads six ints in the exact order marshal writes them; adding a field means changing both
	/// methods the same way.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		weaponpos = _os_.unmarshal_int();
		gunid = _os_.unmarshal_int();
		bulletnum = _os_.unmarshal_int();
		sumbulletnum = _os_.unmarshal_int();
		maxbulletnum = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScGunChange) {
			ScGunChange _o_ = (ScGunChange)_o1_;
			if (roleid != _o_.roleid) return false;
			if (weaponpos != _o_.weaponpos) return false;
			if (gunid != _o_.gunid) return false;
			if (bulletnum != _o_.bulletnum) return false;
			if (sumbulletnum != _o_.sumbulletnum) return false;
			if (maxbulletnum != _o_.maxbulletnum) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Plain sum of the six ints, so 1, 0, 12, 30, 90 and 30 give 163; Equals compares the same
	/// fields, so equal messages share a hash.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += weaponpos;
		_h_ += gunid;
		_h_ += bulletnum;
		_h_ += sumbulletnum;
		_h_ += maxbulletnum;
		return _h_;
	}

	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(weaponpos).Append(",");
		_sb_.Append(gunid).Append(",");
		_sb_.Append(bulletnum).Append(",");
		_sb_.Append(sumbulletnum).Append(",");
		_sb_.Append(maxbulletnum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

		/// <summary>
		/// Returns the first nonzero field difference, checking roleid through maxbulletnum in
		/// order; when all six match it returns 0.
		/// </summary>
		public int CompareTo(ScGunChange _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = weaponpos - _o_.weaponpos;
			if (0 != _c_) return _c_;
			_c_ = gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			_c_ = bulletnum - _o_.bulletnum;
			if (0 != _c_) return _c_;
			_c_ = sumbulletnum - _o_.sumbulletnum;
			if (0 != _c_) return _c_;
			_c_ = maxbulletnum - _o_.maxbulletnum;
			if (0 != _c_) return _c_;
			return _c_;
		}

	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScGunChange();
		}
	}
}

}
