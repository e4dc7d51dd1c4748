/*
 * Carries two integer lists, lotterys and finishids, and passes the whole message to
 * ActivityManager.Response when processed. Each list is serialized as its own count followed by
 * its values, lotterys before finishids. unmarshal reads them back in that order into the lists
 * the default constructor leaves empty.
 */
using System.Collections.Generic;
using xio;
namespace com.syvanex.shop
{
	public class ScGoldenLotteryInfo : Protocol
	{
		public List<int>	lotterys;
		public List<int>	finishids;
	
		public const int PROTOCOL_TYPE = 1048642;
	
		public ScGoldenLotteryInfo()
		{
			lotterys = new List<int>();
			finishids = new List<int>();
		}
	
		public ScGoldenLotteryInfo(
			List<int> _lotterys_,
			List<int> _finishids_)
		{
			lotterys = _lotterys_;
			finishids = _finishids_;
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
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(lotterys.Count);
			foreach (int _v_ in lotterys)
				_os_.marshal(_v_);
			// The second count comes only after all of lotterys, so the reader needs the first
			// count to find where finishids begins. For example, [1, 2] and [7] are written as 2,
			// 1, 2, 1, 7.
			_os_.compact_uint32(finishids.Count);
			foreach (int _v_ in finishids)
				_os_.marshal(_v_);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_;
				_v_ = _os_.unmarshal_int();
				lotterys.Add(_v_);
			}
			// The count read here belongs to finishids. A count of 0 for either list skips its
			// loop and leaves that list empty.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_;
				_v_ = _os_.unmarshal_int();
				finishids.Add(_v_);
			}
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGoldenLotteryInfo)
			{
				ScGoldenLotteryInfo _o_ = (ScGoldenLotteryInfo)_o1_;
				if (!lotterys.Equals(_o_.lotterys)) return false;
				if (!finishids.Equals(_o_.finishids)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += lotterys.GetHashCode();
			__h__ += finishids.GetHashCode();
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(lotterys).Append(",");
			_s_.Append(finishids).Append(",");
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
				return new ScGoldenLotteryInfo();
			}
		}
	}
}
