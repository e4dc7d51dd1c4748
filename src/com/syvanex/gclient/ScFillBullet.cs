/*
 * Carries a role id and weapon slot to the client, where process hands both to
 * ClientManager.FillBullet. On the wire it is roleid then weaponpos as ints: marshal writes them
 * and unmarshal reads them back in the same order. Factory yields a blank instance for unmarshal
 * to fill.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;

public class ScFillBullet : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441935;
	public int roleid;
	public int weaponpos;

	public ScFillBullet() {
	}

	public ScFillBullet(int _roleid_, int _weaponpos_) {
		roleid = _roleid_;
		weaponpos = _weaponpos_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		ClientManager.FillBullet(roleid, weaponpos);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		return true;
	}

	/// <summary>
	/// Field order here must match unmarshal exactly, since the stream carries no field tags.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(weaponpos);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		weaponpos = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScFillBullet) {
			ScFillBullet _o_ = (ScFillBullet)_o1_;
			if (roleid != _o_.roleid) return false;
			if (weaponpos != _o_.weaponpos) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the fields, so equal messages hash equally; roleid 3 with weaponpos 2 and roleid 2 with
	/// weaponpos 3 both give 5.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += weaponpos;
		return _h_;
	}

	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(weaponpos).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

		public int CompareTo(ScFillBullet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = weaponpos - _o_.weaponpos;
			if (0 != _c_) return _c_;
			return _c_;
		}

	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScFillBullet();
		}
	}
}

}
