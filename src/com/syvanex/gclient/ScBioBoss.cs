/*
 * Wraps a single role id taken off the stream and forwards the decoded message to
 * ClientManager.Response when processed. marshal and unmarshal agree on one int, and Factory
 * supplies the blank instance to decode into.
 */
namespace com.syvanex.gclient
{
	public class ScBioBoss : xio.Protocol
	{
		/// <summary>
		/// Kept in step with the literal that getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = 1441957;

		public int roleid; // 玩家角色

		public ScBioBoss()
		{
		}

		public ScBioBoss(int _roleid_)
		{
			this.roleid = _roleid_;
		}

		protected override void process()
		{
            global::ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1441957;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads the one int that marshal writes. Nothing else is consumed from the stream.
			this.roleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioBoss) {
				global::com.syvanex.gclient.ScBioBoss _o_ = (global::com.syvanex.gclient.ScBioBoss)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.gclient.ScBioBoss _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Sign of the id difference is the ordering: for example, 12 against 20 gives -8, so
			// this sorts first.
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioBoss(); }
		}
	}

}
