/*
 * Field-less message identified only by its type code. Marshal and unmarshal do nothing to the
 * stream, so each instance is equal to any other, has hash zero and compares equal.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsGetScoreReward: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114141;

		public CsGetScoreReward() {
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
			return _os_;
		}

		/// <summary>
		/// No bytes are consumed, so the stream position after this call is where it was before.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) {
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsGetScoreReward) {
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			// Prints () since there are no fields to list.
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(CsGetScoreReward _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsGetScoreReward();
			}
		}
	}
}
