/*
 * Defines an empty message identified only by its type value: it writes and reads no bytes,
 * process does nothing, and all instances are equal with hash 0.
 */
using System;
using System.Text;

using com.syvanex.io;

namespace com.syvanex.user {
	public class ScInitUser : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114113;

		public ScInitUser()
		{
		}

		protected override void process() {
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
				return new ScInitUser();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScInitUser) {
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			return _h_;
		}

		/// <summary>
		/// Prints "()" since there are no fields.
		/// </summary>
		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns 0 for any two instances, as there is nothing to order by.
		/// </summary>
		public int CompareTo(ScInitUser _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}
	}
}
