/*
 * Transports a list of LotteryInfo entries and, when processed, passes that list to
 * ActivityManager.GemLotteryList. The wire form is a compact count followed by each entry, and
 * unmarshal rebuilds the list by decoding that many fresh entries.
 */
using System.Collections.Generic;
using xio;
namespace com.syvanex.shop
{
	public class ScGemLotteryList : Protocol
	{
		public List<LotteryInfo>	lotterys;
	
		public const int PROTOCOL_TYPE = 1048587;
	
		public ScGemLotteryList()
		{
			lotterys = new List<LotteryInfo>();
		}
	
		public ScGemLotteryList(
			List<LotteryInfo> _lotterys_)
		{
			// Keeps the caller's list reference; a null list would make marshal and _validator_
			// throw when they enumerate it.
			lotterys = _lotterys_;
		}
		
		protected override void process()
		{
			ActivityManager.GemLotteryList(lotterys);
		}
	
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			foreach (LotteryInfo _v_ in lotterys)
				if (!_v_._validator_()) return false;
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(lotterys.Count);
			foreach (LotteryInfo _v_ in lotterys)
				_os_.marshal(_v_);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			// Reads the count once, then loops down to zero. A count of 0 leaves lotterys
			// untouched, and entries are only appended, so the list should start empty as the
			// default constructor leaves it.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				LotteryInfo _v_ = new LotteryInfo();
				_v_.unmarshal(_os_);
				lotterys.Add(_v_);
			}
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGemLotteryList)
			{
				ScGemLotteryList _o_ = (ScGemLotteryList)_o1_;
				if (!lotterys.Equals(_o_.lotterys)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += lotterys.GetHashCode();
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(lotterys).Append(",");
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
				return new ScGemLotteryList();
			}
		}
	}
}
