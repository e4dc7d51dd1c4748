/*
 * Carries a single int roleid in a message; marshal writes it and unmarshal reads it into a blank
 * instance from Factory. Equals, GetHashCode and CompareTo all depend on that one field.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsGetRoleInfo: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114158;

		public int roleid;

		/// <summary>
		/// roleid stays zero here until unmarshal reads one.
		/// </summary>
		public CsGetRoleInfo() {
		}

		public CsGetRoleInfo(int _roleid_) {
			roleid = _roleid_;
		}

		protected override void process() {
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(roleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid=_os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsGetRoleInfo) {
				CsGetRoleInfo _o_ = (CsGetRoleInfo)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			__h += roleid;
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the id followed by a comma, e.g. (10,).
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Gives the plain difference of ids, e.g. 10 versus 4 returns 6, so the larger id sorts
		/// after.
		/// </summary>
		public int CompareTo(CsGetRoleInfo _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsGetRoleInfo();
			}
		}
	}
}
