/*
 * Message carrying a liveness value and a reward value as two ints, serialized in that order;
 * process unpacks both and passes them to ActivityManager.LivenessSync. Equals, GetHashCode and
 * CompareTo all use the same two fields.
 */
namespace com.syvanex.shop
{
	public class ScLivenessSync : xio.Protocol
	{
		/// <summary>
		/// Must match getType's return value.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048599;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScLivenessSync();
			}
		}
		public int liveness;
		public int reward;
		public ScLivenessSync()
		{
		}
		public ScLivenessSync(int _liveness_, int _reward_)
		{
			this.liveness = _liveness_;
			this.reward = _reward_;
		}
		protected override void process()
		{
			ActivityManager.LivenessSync(this.liveness, this.reward);
		}
		public override int getType()
		{
			return 1048599;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Write order, liveness then reward, must mirror unmarshal, since fields are read back
			// purely by position.
			_os_.marshal(this.liveness);
			_os_.marshal(this.reward);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.liveness = _os_.unmarshal_int();
			this.reward = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScLivenessSync)
			{
				com.syvanex.shop.ScLivenessSync _o_ = (com.syvanex.shop.ScLivenessSync)_o1_;
				return this.liveness == _o_.liveness && this.reward == _o_.reward;
			}
			return false;
		}
		public override int GetHashCode()
		{
			// Sum of the two fields: (10,0) and (0,10) share hash 10 yet are unequal.
			int _h_ = 0;
			_h_ += this.liveness;
			_h_ += this.reward;
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.liveness).Append(",");
			_sb_.Append(this.reward).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(com.syvanex.shop.ScLivenessSync _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Compares liveness first and lets reward only break ties, so (5,1) against (5,4)
			// gives -3.
			_c_ = this.liveness - _o_.liveness;
			if (_c_ != 0)
			{
				return _c_;
			}
			_c_ = this.reward - _o_.reward;
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
