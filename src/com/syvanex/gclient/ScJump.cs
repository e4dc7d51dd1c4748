/*
 * Replays a role's jump on the client: when a live, undisposed level exists, process converts pos
 * and speed to Unity vectors and passes them with roleid to ClientManager.Jump. The wire form is
 * roleid followed by the two Vec3 values, encoded in that order by their own marshal and unmarshal
 * routines.
 */
namespace com.syvanex.gclient {
using System;
using System.Text;
using com.syvanex.io;

public class ScJump : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441949;
	public int roleid;
	public Vec3 pos;
	public Vec3 speed;

	/// <summary>
	/// Both vectors are allocated here because unmarshal decodes into the existing objects.
	/// </summary>
	public ScJump() {
		pos = new Vec3();
		speed = new Vec3();
	}

	public ScJump(int _roleid_, Vec3 _pos_, Vec3 _speed_) {
		roleid = _roleid_;
		pos = _pos_;
		speed = _speed_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		// Without a level, or once it is disposed, the jump is ignored.
		if (Level.Instance != null && !Level.Instance.disposed) {
			ClientManager.Jump(roleid, BeanConverter.toVector3(pos), BeanConverter.toVector3(speed));
		}
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		if (!pos._validator_()) return false;
		if (!speed._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(pos);
		_os_.marshal(speed);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		pos.unmarshal(_os_);
		speed.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScJump) {
			ScJump _o_ = (ScJump)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (!speed.Equals(_o_.speed)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += speed.GetHashCode();
		return _h_;
	}

	/// <summary>
	/// Each part is followed by a comma, giving (roleid,pos,speed,) with the vectors in their own
	/// text form.
	/// </summary>
	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(speed).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

		/// <summary>
		/// A tie on roleid falls to Vec3.CompareTo on pos, then on speed.
		/// </summary>
		public int CompareTo(ScJump _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			_c_ = speed.CompareTo(_o_.speed);
			if (0 != _c_) return _c_;
			return _c_;
		}

	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScJump();
		}
	}
}

}
