/*
 * Carries a damage-immunity state for one role, with a remaining-time int, to
 * ClientManager.AvoidDamage. Both ints travel in the order roleid then remaintime, the same in
 * marshal and unmarshal. process acts only while a Level instance exists and is not disposed, so a
 * message that arrives with no live level is dropped without effect.
 */
namespace com.syvanex.gclient
{
	/// <summary>
	/// 免伤、无敌状态
	/// 
	/// 文件: ScAvoidDamage
	/// 协议: 1441924
	/// </summary>
	public class ScAvoidDamage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441924;

		public int roleid; // 玩家ID
		public int remaintime; // 剩余时间

		public ScAvoidDamage()
		{
		}

		public ScAvoidDamage(int _roleid_,int _remaintime_)
		{
			this.roleid = _roleid_;
			this.remaintime = _remaintime_;
		}

		protected override void process()
		{
		    // The null test comes first so that reading disposed never touches a missing instance.
		    if(Level.Instance != null && !Level.Instance.disposed)
            {
                ClientManager.AvoidDamage(this.roleid, this.remaintime);
            }
		}

		public override int getType()
		{
			return 1441924;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.remaintime);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.remaintime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScAvoidDamage) {
				global::com.syvanex.gclient.ScAvoidDamage _o_ = (global::com.syvanex.gclient.ScAvoidDamage)_o1_;
				if (roleid != _o_.roleid) return false;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.remaintime;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by roleid and falls back to remaintime only on a tie. For example, (5,10) against
		/// (5,3) gives 0 from the ids, then 10-3 = 7, a positive result.
		/// </summary>
		public int CompareTo(global::com.syvanex.gclient.ScAvoidDamage _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Equal ids give zero here, so the next field decides.
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.remaintime - _o_.remaintime;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScAvoidDamage(); }
		}
	}

}
