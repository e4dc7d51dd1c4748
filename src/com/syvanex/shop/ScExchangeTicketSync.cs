/*
 * Holds a single ticket count that marshal writes and unmarshal reads as one int. process passes
 * it to ActivityManager.ExchangeTicketSync, and the nested Factory creates the blank instance that
 * unmarshal fills.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScExchangeTicketSync : Protocol
			{
				public const int PROTOCOL_TYPE = 1048595;
				/// <summary>
				/// Stays 0 when built by the parameterless constructor, which is the one the
				/// Factory uses.
				/// </summary>
				public int ticketnum;
				public ScExchangeTicketSync()
				{
					
				}
				public ScExchangeTicketSync(int _ticketnum_)
				{
					ticketnum = _ticketnum_;
				}
				/// <summary>
				/// Forwards the count exactly as decoded; no range check is made here or in
				/// _validator_.
				/// </summary>
				protected override void process()
				{
					ActivityManager.ExchangeTicketSync(ticketnum);
				}
				
				public override int getType()
				{
					return PROTOCOL_TYPE;
				}
				
				public bool _validator_()
				{
					return true;
				}
				
				public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
				{
					_os_.marshal(ticketnum);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					ticketnum = _os_.unmarshal_int();
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScExchangeTicketSync)
					{
						ScExchangeTicketSync _o_ = (ScExchangeTicketSync)_o1_;
						if (ticketnum != _o_.ticketnum) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += ticketnum;
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					// A count of 12 prints as "(12,)".
					_sb_.Append(ticketnum).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public int CompareTo(ScExchangeTicketSync _o_)
				{
					if (_o_ == this) return 0;
					int _c_ = 0;
					// Orders by the difference of the counts, so 10 against 4 gives 6, and a
					// positive result means this instance sorts after the other.
					_c_ = ticketnum - _o_.ticketnum;
					if (0 != _c_) return _c_;
					return _c_;
				}
				
				public class Factory : com.syvanex.io.IFactory
				{
					public Factory()
					{
					}
					
					public Protocol Create()
					{
						return new ScExchangeTicketSync();
					}
				}
				
			}
		}
	}
}
