/*
 * Carries one role name as a message whose payload is that string encoded as UTF-16 through
 * OctetsStream. Marshal and unmarshal must stay in the same order, and the nested Factory yields
 * blank instances that unmarshal then fills.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsChangeName: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114145;

		public string rolename;

		public CsChangeName() {
			// Starting from an empty string rather than null lets Equals, GetHashCode and ToString
			// dereference rolename before unmarshal runs.
			rolename = string.Empty;
		}

		public CsChangeName(string _rolename_) {
			rolename = _rolename_;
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
			_os_.marshal(rolename, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			rolename=_os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsChangeName) {
				CsChangeName _o_ = (CsChangeName)_o1_;
				if (!rolename.Equals(_o_.rolename)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			__h += rolename.GetHashCode();
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Only the length is printed, so a five-character name shows as (T5,).
			_sb_.Append("T").Append(rolename.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsChangeName();
			}
		}
	}
}
