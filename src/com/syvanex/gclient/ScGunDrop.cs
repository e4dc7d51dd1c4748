/*
 * Places a dropped gun in the client's level: process reads Level.Instance once and returns if it
 * is null or disposed. Otherwise it calls the level's GunDrop with the role, drop id, gun id,
 * converted position and timeout. On the wire the order is roleid, dropid, gunid, timeout, then
 * pos, which marshal and unmarshal must keep in step. Factory provides the blank instance that
 * unmarshal fills.
 */
namespace com.syvanex.gclient {
using System;
using System.Text;
using com.syvanex.io;

public class ScGunDrop : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441929;
	public int roleid;
	public int dropid;
	public int gunid;
	/// <summary>
	/// 拾取的超时时间
	/// </summary>
	public int timeout;
	public Vec3 pos;

	public ScGunDrop() {
		pos = new Vec3();
	}

	public ScGunDrop(int _roleid_, int _dropid_, int _gunid_, int _timeout_, Vec3 _pos_) {
		roleid = _roleid_;
		dropid = _dropid_;
		gunid = _gunid_;
		timeout = _timeout_;
		pos = _pos_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		// Holding the instance in a local means the null check, the disposed check and the call
		// all use the same object.
		Level level = Level.Instance;
		if (level == null || level.disposed) return;
		// timeout is passed last here, after the position, unlike its place in the wire order.
		level.GunDrop(roleid, dropid, gunid, BeanConverter.toVector3(pos), timeout);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		if (!pos._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(dropid);
		_os_.marshal(gunid);
		_os_.marshal(timeout);
		_os_.marshal(pos);
		return _os_;
	}

	/// <summary>
	/// pos is decoded after the four ints, into the Vec3 that the default constructor created.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		dropid = _os_.unmarshal_int();
		gunid = _os_.unmarshal_int();
		timeout = _os_.unmarshal_int();
		pos.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScGunDrop) {
			ScGunDrop _o_ = (ScGunDrop)_o1_;
			if (roleid != _o_.roleid) return false;
			if (dropid != _o_.dropid) return false;
			if (gunid != _o_.gunid) return false;
			if (timeout != _o_.timeout) return false;
			if (!pos.Equals(_o_.pos)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += dropid;
		_h_ += gunid;
		_h_ += timeout;
		_h_ += pos.GetHashCode();
		return _h_;
	}

	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(dropid).Append(",");
		_sb_.Append(gunid).Append(",");
		_sb_.Append(timeout).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

		/// <summary>
		/// Orders by the four ints in wire order and then by Vec3.CompareTo on pos, returning the
		/// first nonzero result.
		/// </summary>
		public int CompareTo(ScGunDrop _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			_c_ = gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			_c_ = timeout - _o_.timeout;
			if (0 != _c_) return _c_;
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			return _c_;
		}

	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScGunDrop();
		}
	}
}

}
