/*
 * Synchronizes a list of integer gift values and passes that list to ActivityManager.GiftSync when
 * processed. The list travels as a compact count followed by each integer, and unmarshal appends
 * the decoded values in their wire order.
 */
using System.Collections.Generic;
using xio;
namespace com.syvanex.shop
{
	public class ScGiftSync : Protocol
	{
		public List<int>	gifts;
	
		public const int PROTOCOL_TYPE = 1048592;
	
		public ScGiftSync()
		{
			// Starts empty so that unmarshal, which only appends, yields exactly the received
			// values.
			gifts = new List<int>();
		}
	
		public ScGiftSync(
			List<int> _gifts_)
		{
			gifts = _gifts_;
		}
		
		protected override void process()
		{
			ActivityManager.GiftSync(gifts);
		}
	
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			// Plain integers carry no nested checks, so any list is accepted.
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			// For example, gifts [4, 9] are written as count 2, then 4, then 9. An empty list
			// writes only a count of 0.
			_os_.compact_uint32(gifts.Count);
			foreach (int _v_ in gifts)
				_os_.marshal(_v_);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_;
				_v_ = _os_.unmarshal_int();
				gifts.Add(_v_);
			}
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGiftSync)
			{
				ScGiftSync _o_ = (ScGiftSync)_o1_;
				if (!gifts.Equals(_o_.gifts)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += gifts.GetHashCode();
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(gifts).Append(",");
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
				return new ScGiftSync();
			}
		}
	}
}
