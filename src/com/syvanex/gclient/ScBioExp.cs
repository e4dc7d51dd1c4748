/*
 * Reports experience and a star score for a role. The message holds three ints in the order
 * roleid, exp, starscore, which marshal writes and unmarshal reads identically. When processed,
 * the whole object goes to ClientManager.Response. Equality, hashing and ordering all use the same
 * three fields.
 */
namespace com.syvanex.gclient
{
	public class ScBioExp : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441960;

		public int roleid; // 玩家角色
		public int exp; // 经验
		/// <summary>
		/// Third on the wire. Any field added after it must be mirrored in marshal, unmarshal,
		/// Equals, GetHashCode and CompareTo.
		/// </summary>
		public int starscore; // 星级分数

		public ScBioExp()
		{
		}

		public ScBioExp(int _roleid_,int _exp_,int _starscore_)
		{
			this.roleid = _roleid_;
			this.exp = _exp_;
			this.starscore = _starscore_;
		}

		protected override void process()
		{
            global::ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1441960;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.exp);
			_os_.marshal(this.starscore);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.exp = _os_.unmarshal_int();
			this.starscore = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScBioExp) {
				global::com.syvanex.gclient.ScBioExp _o_ = (global::com.syvanex.gclient.ScBioExp)_o1_;
				if (roleid != _o_.roleid) return false;
				if (exp != _o_.exp) return false;
				if (starscore != _o_.starscore) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.exp;
			// The hash is a plain sum, so (1,2,3) and (3,2,1) both hash to 6, while Equals still
			// tells them apart.
			_h_ += this.starscore;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.exp).Append(",");
			_sb_.Append(this.starscore).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Lexicographic order over roleid, exp, starscore. For example, (1,5,0) against (1,2,9)
		/// returns 3 from exp before starscore is looked at.
		/// </summary>
		public int CompareTo(global::com.syvanex.gclient.ScBioExp _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.exp - _o_.exp;
			if (0 != _c_) return _c_;
			_c_ = this.starscore - _o_.starscore;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScBioExp(); }
		}
	}

}
