/*
 * Carries an icon id and a name in one message: marshal writes iconid as an int, then name as
 * UTF-16. Unmarshal must read them in that same order or the fields are misread.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsInitUser: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114115;

		public int iconid;
		public string name;

		public CsInitUser() {
			// name is set empty so that Equals, GetHashCode and ToString can use it before
			// unmarshal fills it; iconid defaults to zero.
			name = string.Empty;
		}

		public CsInitUser(int _iconid_, string _name_) {
			iconid = _iconid_;
			name = _name_;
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
			_os_.marshal(iconid);
			_os_.marshal(name, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			iconid=_os_.unmarshal_int();
			name=_os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsInitUser) {
				CsInitUser _o_ = (CsInitUser)_o1_;
				if (iconid != _o_.iconid) return false;
				if (!name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			__h += iconid;
			// Sum of iconid and the name's hash; both feed Equals, so equal instances hash alike.
			__h += name.GetHashCode();
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(iconid).Append(",");
			// The name shows only as its length: iconid 3 with a four-character name prints
			// (3,T4,).
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsInitUser();
			}
		}
	}
}
