/*
 * Carries a single liveness level and, when processed, passes it to
 * ActivityManager.LivenessReward. The level is the only field, so it alone defines the wire form,
 * equality, hash and ordering.
 */
using xio;
namespace com.syvanex.shop
{
	public class ScGetLivenessReward : Protocol
	{
		public int	livelevel;
	
		public const int PROTOCOL_TYPE = 1048601;
	
		public ScGetLivenessReward()
		{
		}
	
		public ScGetLivenessReward(
			int _livelevel_)
		{
			livelevel = _livelevel_;
		}
		
		protected override void process()
		{
			// Only the decoded level leaves this message; the message object itself is not handed
			// on.
			ActivityManager.LivenessReward(livelevel);
		}
	
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(livelevel);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			// Reads the one integer that marshal writes, with no range check; _validator_ accepts
			// any level.
			livelevel = _os_.unmarshal_int();
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetLivenessReward)
			{
				ScGetLivenessReward _o_ = (ScGetLivenessReward)_o1_;
				if (livelevel != _o_.livelevel) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += livelevel;
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(livelevel).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		public int CompareTo(ScGetLivenessReward _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// A negative result means this level is lower. For example, 2 against 5 gives -3, and
			// equal levels give 0.
			_c_ = livelevel - _o_.livelevel;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		public class Factory : syvanex.io.IFactory
		{
			public Factory()
			{
			}
	
			public Protocol Create()
			{
				return new ScGetLivenessReward();
			}
		}
	}
}
