/*
 * Applies a health increase sent by the server. unmarshal reads a role id int and then a float
 * amount, and process passes both to ClientManager.AddHP with a third argument of true. marshal
 * writes the same two fields in the same order. Factory builds the empty instance that unmarshal
 * fills before process runs.
 */
namespace com.syvanex.gclient
{
	/// <summary>
	/// 增加血量
	/// 
	/// 文件: ScAddHp
	/// 协议: 1441952
	/// </summary>
	public class ScAddHp : xio.Protocol
	{
		/// <summary>
		/// Same value getType returns; change both together.
		/// </summary>
		public const int PROTOCOL_TYPE = 1441952;

		public int roleid; // 玩家ID
		public float addhp; // 血量

		public ScAddHp()
		{
		}

		public ScAddHp(int _roleid_,float _addhp_)
		{
			this.roleid = _roleid_;
			this.addhp = _addhp_;
		}

		protected override void process()
		{
			ClientManager.AddHP(this.roleid, this.addhp, true);
		}

		public override int getType()
		{
			return 1441952;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.addhp);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Read order must mirror marshal exactly, or the float would be decoded from the wrong
			// bytes.
			this.roleid = _os_.unmarshal_int();
			this.addhp = _os_.unmarshal_float();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;

			if (_o1_ is global::com.syvanex.gclient.ScAddHp) {
				global::com.syvanex.gclient.ScAddHp _o_ = (global::com.syvanex.gclient.ScAddHp)_o1_;
				if (roleid != _o_.roleid) return false;
				if (addhp != _o_.addhp) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			// The float is truncated toward zero before it is added, so 2.9 contributes 2 and -0.5
			// contributes 0.
			_h_ += (int)this.addhp;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.addhp).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create() { return new global::com.syvanex.gclient.ScAddHp(); }
		}
	}

}
