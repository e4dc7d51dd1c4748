/*
 * Carries a single count of times and passes the whole message to GiftManager.Response when
 * processed. Its one integer defines the wire form, equality, hash and ordering, and any value
 * passes validation.
 */
using xio;
namespace com.syvanex.shop
{
	public class ScGiveTimesSync : Protocol
	{
		public int	times;
	
		public const int PROTOCOL_TYPE = 1048637;
	
		public ScGiveTimesSync()
		{
		}
	
		public ScGiveTimesSync(
			int _times_)
		{
			times = _times_;
		}
		
		protected override void process()
		{
			GiftManager.Response(this);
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
			_os_.marshal(times);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			// Reads the single integer that marshal writes; there is no prefix or count in front
			// of it.
			times = _os_.unmarshal_int();
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGiveTimesSync)
			{
				ScGiveTimesSync _o_ = (ScGiveTimesSync)_o1_;
				if (times != _o_.times) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			// The hash equals the count itself.
			__h__ += times;
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(times).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		public int CompareTo(ScGiveTimesSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// For example, 3 times compared with 1 gives 2, so this instance sorts after. The same
			// reference short-circuits to 0.
			_c_ = times - _o_.times;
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
				return new ScGiveTimesSync();
			}
		}
	}
}
