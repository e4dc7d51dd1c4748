/*
 * Reports a single integer outcome as a message with one int on the wire, with named constants for
 * 0, 1 and 2. Marshal writes the int as is and _validator_ accepts any value, so codes outside
 * that set pass through unchanged.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsFreshmanResult: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114161;

		/// <summary>
		/// Values for result; they are plain ints, so callers compare against these numbers
		/// directly.
		/// </summary>
		public const int RES_SKIP=0;
		public const int RES_START=1;
		public const int RES_FINISH=2;
		public int result;

		public CsFreshmanResult() {
		}

		public CsFreshmanResult(int _result_) {
			result = _result_;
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
			_os_.marshal(result);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			result=_os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsFreshmanResult) {
				CsFreshmanResult _o_ = (CsFreshmanResult)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			__h += result;
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by result minus the other's result, e.g. RES_FINISH against RES_SKIP yields 2.
		/// </summary>
		public int CompareTo(CsFreshmanResult _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsFreshmanResult();
			}
		}
	}
}
