/*
 * Sends a single int score as a message; marshal and unmarshal handle just that int, and equality,
 * hashing and ordering use score alone.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsRangeResult: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114127;

		public int score;

		/// <summary>
		/// score starts at zero until unmarshal or the one-argument constructor sets it.
		/// </summary>
		public CsRangeResult() {
		}

		public CsRangeResult(int _score_) {
			score = _score_;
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
			_os_.marshal(score);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			score=_os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsRangeResult) {
				CsRangeResult _o_ = (CsRangeResult)_o1_;
				if (score != _o_.score) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			// The hash equals score itself, matching Equals on that field.
			__h += score;
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(score).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns score minus the other score: 80 against 95 gives -15, so the lower score orders
		/// first.
		/// </summary>
		public int CompareTo(CsRangeResult _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = score - _o_.score;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsRangeResult();
			}
		}
	}
}
