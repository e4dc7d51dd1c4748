/*
 * Wraps a single int progress value as a network message: marshal writes it, unmarshal reads it
 * back, and process hands the value alone to UserManager.OnSyncFreshStatus. Equals, GetHashCode
 * and CompareTo all reduce to that one field.
 */
using System;
using System.Text;

using com.syvanex.io;

namespace com.syvanex.user {
	public class ScFreshmanProgress : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114123;

		public int progress;	//新手引导进度

		public ScFreshmanProgress()
		{
		}

		public ScFreshmanProgress(int _progress_) {
			progress = _progress_;
		}

		protected override void process() {
			// Only the progress number is passed on, not the message object.
			UserManager.OnSyncFreshStatus(progress);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}


		public class Factory : IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new ScFreshmanProgress();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(progress);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.progress = _os_.unmarshal_int();
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScFreshmanProgress) {
				ScFreshmanProgress _o_ = (ScFreshmanProgress) _o1_;
				if (progress != _o_.progress) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += progress;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Output keeps a trailing comma, so a progress of 5 prints as "(5,)".
			_sb_.Append(progress).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScFreshmanProgress _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Difference of the two progress values: 7 against 4 gives 3, so the larger progress
			// sorts after.
			_c_ = progress - _o_.progress;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
