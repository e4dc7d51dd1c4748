/*
 * Holds a hongbao id and a ticket value and, when processed, forwards both integers to
 * ActivityManager.Response. The two fields are written and read in the same order, id first, and
 * that order also drives equality, hashing and comparison.
 */
using xio;
namespace com.syvanex.shop
{
	public class ScGetHongbao : Protocol
	{
		public int	hongbaoid;
		public int	ticket;
	
		public const int PROTOCOL_TYPE = 1048655;
	
		public ScGetHongbao()
		{
		}
	
		public ScGetHongbao(
			int _hongbaoid_,
			int _ticket_)
		{
			hongbaoid = _hongbaoid_;
			ticket = _ticket_;
		}
		
		protected override void process()
		{
			ActivityManager.Response(hongbaoid, ticket);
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
			_os_.marshal(hongbaoid);
			_os_.marshal(ticket);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			// Must read in the order marshal writes; swapping these lines would silently exchange
			// the two values.
			hongbaoid = _os_.unmarshal_int();
			ticket = _os_.unmarshal_int();
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetHongbao)
			{
				ScGetHongbao _o_ = (ScGetHongbao)_o1_;
				if (hongbaoid != _o_.hongbaoid) return false;
				if (ticket != _o_.ticket) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += hongbaoid;
			// Adding the fields makes swapped values collide: id 3 with ticket 5 and id 5 with
			// ticket 3 both hash to 8. Equals still tells them apart.
			__h__ += ticket;
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(hongbaoid).Append(",");
			_s_.Append(ticket).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		public int CompareTo(ScGetHongbao _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Compares by id first and falls back to ticket only when the ids tie.
			_c_ = hongbaoid - _o_.hongbaoid;
			if (0 != _c_) return _c_;
			_c_ = ticket - _o_.ticket;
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
				return new ScGetHongbao();
			}
		}
	}
}
