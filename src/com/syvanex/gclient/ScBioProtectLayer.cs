/*
 * Describes a protection layer on a role as three ints, roleid, protect and attackid, sent in that
 * fixed order. The message is handed to ClientManager.Response when processed. Every member that
 * reads or writes the fields walks them in the same sequence, so a new field must be placed
 * consistently in each one.
 */
namespace com.syvanex.gclient
{
	public class ScBioProtectLayer : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441966;

		public int roleid; // 玩家角色
		/// <summary>
		/// Stored as a plain int.
		/// </summary>
		public int protect; // 护甲百分比
		public int attackid; // 攻击目标ID

		public ScBioProtectLayer()
		{
		}

		public ScBioProtectLayer(int _roleid_,int _protect_,int _attackid_)
		{
			this.roleid = _roleid_;
			this.protect = _protect_;
			this.attackid = _attackid_;
		}

		protected override void process()
		{
            global::ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1441966;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.protect);
			// Written last, and unmarshal must read it last too.
			_os_.marshal(this.attackid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.protect = _os_.unmarshal_int();
			this.attackid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioProtectLayer) {
				global::com.syvanex.gclient.ScBioProtectLayer _o_ = (global::com.syvanex.gclient.ScBioProtectLayer)_o1_;
				if (roleid != _o_.roleid) return false;
				if (protect != _o_.protect) return false;
				if (attackid != _o_.attackid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.protect;
			// The three fields are added together: (1,50,7) gives 58.
			_h_ += this.attackid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.protect).Append(",");
			_sb_.Append(this.attackid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares roleid, then protect, then attackid, returning the first nonzero difference.
		/// For example, (3,40,1) against (3,60,9) gives -20 from protect, and attackid never
		/// matters.
		/// </summary>
		public int CompareTo(global::com.syvanex.gclient.ScBioProtectLayer _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.protect - _o_.protect;
			if (0 != _c_) return _c_;
			_c_ = this.attackid - _o_.attackid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioProtectLayer(); }
		}
	}

}
