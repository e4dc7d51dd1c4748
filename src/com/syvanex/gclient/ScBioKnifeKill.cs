/*
 * Carries two role ids, the one who killed and the one killed, as two ints in the order roleid
 * then killedid. The whole message is passed to ClientManager.Response when processed. Equality
 * and ordering compare both ids in that same order.
 */
namespace com.syvanex.gclient
{
	public class ScBioKnifeKill : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441968;

		public int roleid; // 玩家角色
		/// <summary>
		/// Second int on the wire; swapping it with roleid in marshal or unmarshal would reverse
		/// who killed whom.
		/// </summary>
		public int killedid; // 被杀的玩家角色

		public ScBioKnifeKill()
		{
		}

		public ScBioKnifeKill(int _roleid_,int _killedid_)
		{
			this.roleid = _roleid_;
			this.killedid = _killedid_;
		}

		protected override void process()
		{
            global::ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1441968;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.killedid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.killedid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioKnifeKill) {
				global::com.syvanex.gclient.ScBioKnifeKill _o_ = (global::com.syvanex.gclient.ScBioKnifeKill)_o1_;
				if (roleid != _o_.roleid) return false;
				if (killedid != _o_.killedid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			// Summing means (4,9) and (9,4) share the hash 13, and Equals separates them.
			_h_ += this.killedid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.killedid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.gclient.ScBioKnifeKill _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Killer id is compared first. For example, (2,8) against (2,5) ties here and then
			// returns 3 from killedid.
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.killedid - _o_.killedid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioKnifeKill(); }
		}
	}

}
