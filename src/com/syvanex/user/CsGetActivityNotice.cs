/*
 * Sends a list of integer notice ids as a message. Marshal writes a compact count followed by each
 * id as an int, and unmarshal reads the count then appends that many ids in order.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsGetActivityNotice: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114153;

		public LinkedList<int> noticeids;

		public CsGetActivityNotice() {
			// A ready empty list matters because unmarshal appends to noticeids instead of
			// replacing it.
			noticeids = new LinkedList<int>();
		}

		public CsGetActivityNotice(LinkedList<int> _noticeids_) {
			noticeids = _noticeids_;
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
			_os_.compact_uint32(noticeids.Count);
			foreach (int _v_ in noticeids) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			{
				// Reads the count prefix; for a count of 3 the loop below runs three times, and a
				// count of zero adds nothing.
				int size = _os_.uncompact_uint32();
				while(0<size--) {
					int _v_;
					_v_=_os_.unmarshal_int();
					noticeids.AddLast(_v_);
				}
			}
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsGetActivityNotice) {
				CsGetActivityNotice _o_ = (CsGetActivityNotice)_o1_;
				if (!noticeids.Equals(_o_.noticeids)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			__h += noticeids.GetHashCode();
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Appends the list object itself, so the text comes from LinkedList's own ToString
			// rather than from the ids.
			_sb_.Append(noticeids).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsGetActivityNotice();
			}
		}
	}
}
