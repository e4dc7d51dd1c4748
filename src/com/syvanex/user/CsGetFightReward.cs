/*
 * Sends one int, fighttype, as a message; marshal and unmarshal move exactly that one int, and
 * equality, hashing and ordering all look at it alone.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsGetFightReward: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114138;

		public int fighttype;

		/// <summary>
		/// fighttype keeps its default of zero until set by the other constructor or by unmarshal.
		/// </summary>
		public CsGetFightReward() {
		}

		public CsGetFightReward(int _fighttype_) {
			fighttype = _fighttype_;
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
			_os_.marshal(fighttype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			fighttype=_os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsGetFightReward) {
				CsGetFightReward _o_ = (CsGetFightReward)_o1_;
				if (fighttype != _o_.fighttype) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			// The hash is the value itself, so equal fighttype values share a hash, as Equals
			// needs.
			__h += fighttype;
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(fighttype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Yields fighttype minus the other's, so 2 compared with 5 returns -3, placing it first.
		/// </summary>
		public int CompareTo(CsGetFightReward _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = fighttype - _o_.fighttype;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsGetFightReward();
			}
		}
	}
}
