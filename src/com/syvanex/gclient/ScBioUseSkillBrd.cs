/*
 * Announces that a role used a skill, carrying two ints in the order roleid then skillid. process
 * passes the decoded message to ClientManager.Response. marshal and unmarshal share that field
 * order, and Factory supplies the empty instance that unmarshal populates.
 */
namespace com.syvanex.gclient
{
	public class ScBioUseSkillBrd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441965;

		public int roleid; // 玩家角色
		/// <summary>
		/// Second int on the wire, after the role id.
		/// </summary>
		public int skillid; // 技能类型

		public ScBioUseSkillBrd()
		{
		}

		public ScBioUseSkillBrd(int _roleid_,int _skillid_)
		{
			this.roleid = _roleid_;
			this.skillid = _skillid_;
		}

		protected override void process()
		{
            global::ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1441965;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.skillid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads the fields in the same order marshal writes them, or the role and skill values
			// would swap.
			this.roleid = _os_.unmarshal_int();
			this.skillid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioUseSkillBrd) {
				global::com.syvanex.gclient.ScBioUseSkillBrd _o_ = (global::com.syvanex.gclient.ScBioUseSkillBrd)_o1_;
				if (roleid != _o_.roleid) return false;
				if (skillid != _o_.skillid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			// Sum of both fields, so different pairs with equal totals collide in the hash while
			// Equals still separates them.
			_h_ += this.skillid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.skillid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.gclient.ScBioUseSkillBrd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Role id first and skill only on a tie. For example, (7,2) against (7,5) gives -3,
			// and (8,0) against (7,9) gives 1 before skill is looked at.
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.skillid - _o_.skillid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioUseSkillBrd(); }
		}
	}

}
