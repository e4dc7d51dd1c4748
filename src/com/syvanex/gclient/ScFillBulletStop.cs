/*
 * Reports the end of a fill on the client: process forwards roleid, weaponpos and finishtimes to
 * ClientManager.FillBulletStop. The three ints travel in declaration order, written by marshal and
 * read by unmarshal, and Factory supplies the empty instance that unmarshal fills. Equals,
 * GetHashCode and CompareTo all work over the same three fields.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;

public class ScFillBulletStop : global::xio.Protocol {

	public const int PROTOCOL_TYPE = 1441946;
	public int roleid;
	public int weaponpos;
	/// <summary>
	/// 完成程度
	/// </summary>
	public int finishtimes;

	public ScFillBulletStop() {
	}

	public ScFillBulletStop(int _roleid_, int _weaponpos_, int _finishtimes_) {
		roleid = _roleid_;
		weaponpos = _weaponpos_;
		finishtimes = _finishtimes_;
	}

	/// <summary>
	/// 仅客户端处理
	/// </summary>
	protected override void process() {
		ClientManager.FillBulletStop(roleid, weaponpos, finishtimes);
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
		_os_.marshal(finishtimes);
		return _os_;
	}

	/// <summary>
	/// Reads the three ints back in the order marshal wrote them; reordering either side shifts
	/// every later field.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		weaponpos = _os_.unmarshal_int();
		finishtimes = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScFillBulletStop) {
			ScFillBulletStop _o_ = (ScFillBulletStop)_o1_;
			if (roleid != _o_.roleid) return false;
			if (weaponpos != _o_.weaponpos) return false;
			if (finishtimes != _o_.finishtimes) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += weaponpos;
		_h_ += finishtimes;
		return _h_;
	}

	/// <summary>
	/// Each value is followed by a comma, so roleid 1, weaponpos 0 and finishtimes 3 print as
	/// (1,0,3,).
	/// </summary>
	public override string ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(weaponpos).Append(",");
		_sb_.Append(finishtimes).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

		/// <summary>
		/// Orders by roleid, then weaponpos, then finishtimes, returning the first nonzero
		/// difference; roleid 4 against 4 and weaponpos 1 against 2 yields -1.
		/// </summary>
		public int CompareTo(ScFillBulletStop _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = weaponpos - _o_.weaponpos;
			if (0 != _c_) return _c_;
			_c_ = finishtimes - _o_.finishtimes;
			if (0 != _c_) return _c_;
			return _c_;
		}

	public class Factory : IFactory {
		public Factory() {
		}
		public global::xio.Protocol Create() {
			return new ScFillBulletStop();
		}
	}
}

}
