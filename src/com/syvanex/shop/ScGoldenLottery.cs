/*
 * Carries a position and a LotteryInfo and passes the whole message to ActivityManager.Response
 * when processed. The position is serialized before the nested lottery. Comparison uses the same
 * order: position first, then the lottery's own CompareTo.
 */
using xio;
namespace com.syvanex.shop
{
	public class ScGoldenLottery : Protocol
	{
		public int	pos;
		public LotteryInfo	lottery;
	
		public const int PROTOCOL_TYPE = 1048640;
	
		public ScGoldenLottery()
		{
			// Allocated so unmarshal can decode into it, and so validation, equality and hashing
			// have a non-null lottery on a default instance.
			lottery = new LotteryInfo();
		}
	
		public ScGoldenLottery(
			int _pos_,
			LotteryInfo _lottery_)
		{
			pos = _pos_;
			lottery = _lottery_;
		}
		
		protected override void process()
		{
			ActivityManager.Response(this);
		}
	
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			if (!lottery._validator_()) return false;
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(pos);
			_os_.marshal(lottery);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			// Order must mirror marshal: the integer position first, then the lottery read into
			// the existing object.
			pos = _os_.unmarshal_int();
			lottery.unmarshal(_os_);
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGoldenLottery)
			{
				ScGoldenLottery _o_ = (ScGoldenLottery)_o1_;
				if (pos != _o_.pos) return false;
				if (!lottery.Equals(_o_.lottery)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += pos;
			__h__ += lottery.GetHashCode();
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(pos).Append(",");
			_s_.Append(lottery).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		public int CompareTo(ScGoldenLottery _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = pos - _o_.pos;
			if (0 != _c_) return _c_;
			// Reached only when positions tie; for example, two messages at pos 2 are ordered by
			// their lotteries alone.
			_c_ = lottery.CompareTo(_o_.lottery);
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
				return new ScGoldenLottery();
			}
		}
	}
}
