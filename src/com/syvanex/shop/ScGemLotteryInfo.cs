/*
 * Carries a lottery snapshot made of a type code, a pool amount, a history list and one separate
 * history entry. When processed, it hands the pool, the history list and the separate entry to
 * ActivityManager.GemLotteryInfo. marshal writes the fields and unmarshal reads them in one fixed
 * order: lotterytype, cashpool, a count-prefixed history list, then cashlottery. The nested
 * Factory builds a default instance, and unmarshal fills that instance's empty list and allocated
 * cashlottery in place.
 */
using System.Collections.Generic;
using xio;
namespace com.syvanex.shop
{
	public class ScGemLotteryInfo : Protocol
	{
		public int	lotterytype;
		public int	cashpool;
		public List<LotteryHistoryInfo>	lotteryhistory;
		public LotteryHistoryInfo	cashlottery;
	
		public const int PROTOCOL_TYPE = 1048589;
	
		public ScGemLotteryInfo()
		{
			// The list must exist and start empty because unmarshal only appends to it.
			// cashlottery must be allocated because unmarshal reads into the existing object
			// rather than replacing it.
			lotteryhistory = new List<LotteryHistoryInfo>();
			cashlottery = new LotteryHistoryInfo();
		}
	
		public ScGemLotteryInfo(
			int _lotterytype_,
			int _cashpool_,
			List<LotteryHistoryInfo> _lotteryhistory_,
			LotteryHistoryInfo _cashlottery_)
		{
			lotterytype = _lotterytype_;
			cashpool = _cashpool_;
			lotteryhistory = _lotteryhistory_;
			cashlottery = _cashlottery_;
		}
		
		protected override void process()
		{
			ActivityManager.GemLotteryInfo(cashpool, lotteryhistory, cashlottery);
		}
	
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			// Returns false at the first history entry that fails its own check. An empty history
			// passes, and then only cashlottery is checked.
			foreach (LotteryHistoryInfo _v_ in lotteryhistory)
				if (!_v_._validator_()) return false;
			if (!cashlottery._validator_()) return false;
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(lotterytype);
			_os_.marshal(cashpool);
			// The element count goes first so unmarshal knows how many entries to read. For
			// example, a history of 3 entries writes 3, then the three entries, then cashlottery.
			_os_.compact_uint32(lotteryhistory.Count);
			foreach (LotteryHistoryInfo _v_ in lotteryhistory)
				_os_.marshal(_v_);
			_os_.marshal(cashlottery);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			lotterytype = _os_.unmarshal_int();
			cashpool = _os_.unmarshal_int();
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				LotteryHistoryInfo _v_ = new LotteryHistoryInfo();
				_v_.unmarshal(_os_);
				lotteryhistory.Add(_v_);
			}
			// Read last because marshal writes cashlottery after the whole history list; moving it
			// would misread every later byte.
			cashlottery.unmarshal(_os_);
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGemLotteryInfo)
			{
				ScGemLotteryInfo _o_ = (ScGemLotteryInfo)_o1_;
				if (lotterytype != _o_.lotterytype) return false;
				if (cashpool != _o_.cashpool) return false;
				if (!lotteryhistory.Equals(_o_.lotteryhistory)) return false;
				if (!cashlottery.Equals(_o_.cashlottery)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += lotterytype;
			__h__ += cashpool;
			__h__ += lotteryhistory.GetHashCode();
			__h__ += cashlottery.GetHashCode();
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(lotterytype).Append(",");
			_s_.Append(cashpool).Append(",");
			_s_.Append(lotteryhistory).Append(",");
			_s_.Append(cashlottery).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		public class Factory : syvanex.io.IFactory
		{
			public Factory()
			{
			}
	
			public Protocol Create()
			{
				return new ScGemLotteryInfo();
			}
		}
	}
}
