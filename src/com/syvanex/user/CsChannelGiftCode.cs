/*
 * Wraps a single code string in a message; marshal writes it as UTF-16 and unmarshal reads it back
 * the same way, so both sides must agree on that encoding.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsChannelGiftCode: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114148;

		public string code;

		public CsChannelGiftCode() {
			// Empty rather than null so that equality, hashing and printing can call into code on
			// a freshly created instance.
			code = string.Empty;
		}

		public CsChannelGiftCode(string _code_) {
			code = _code_;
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
			_os_.marshal(code, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			code=_os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsChannelGiftCode) {
				CsChannelGiftCode _o_ = (CsChannelGiftCode)_o1_;
				if (!code.Equals(_o_.code)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			__h += code.GetHashCode();
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints length, not content: a code of eight characters shows as (T8,).
			_sb_.Append("T").Append(code.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Creates blank instances to be filled by unmarshal.
		/// </summary>
		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsChannelGiftCode();
			}
		}
	}
}
