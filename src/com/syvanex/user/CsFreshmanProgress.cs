/*
 * Sends one integer progress value as a message with a single int payload. Instances compare, hash
 * and sort purely on that value, and the Factory supplies zeroed instances for unmarshal to
 * populate.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsFreshmanProgress: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114122;

		public int progress;

		/// <summary>
		/// Leaves progress at its default of zero until unmarshal or the other constructor sets it.
		/// </summary>
		public CsFreshmanProgress() {
		}

		public CsFreshmanProgress(int _progress_) {
			progress = _progress_;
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
			_os_.marshal(progress);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			progress=_os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsFreshmanProgress) {
				CsFreshmanProgress _o_ = (CsFreshmanProgress)_o1_;
				if (progress != _o_.progress) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			__h += progress;
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(progress).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns the raw difference of the two values, so 7 against 3 gives 4 and 3 against 7
		/// gives -4; only the sign carries meaning for ordering.
		/// </summary>
		public int CompareTo(CsFreshmanProgress _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = progress - _o_.progress;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsFreshmanProgress();
			}
		}
	}
}
