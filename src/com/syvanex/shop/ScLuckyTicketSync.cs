/*
 * One-int message giving a ticket count; it is serialized as a single int, and process hands the
 * count alone to ActivityManager.LuckyTicketSync.
 */
namespace com.syvanex.shop
{
	public class ScLuckyTicketSync : xio.Protocol
	{
		/// <summary>
		/// Must stay equal to what getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048596;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScLuckyTicketSync();
			}
		}
		public int ticketnum;
		public ScLuckyTicketSync()
		{
		}
		public ScLuckyTicketSync(int _ticketnum_)
		{
			this.ticketnum = _ticketnum_;
		}
		protected override void process()
		{
			ActivityManager.LuckyTicketSync(this.ticketnum);
		}
		public override int getType()
		{
			return 1048596;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The whole payload is this one int, so marshal and unmarshal each touch only
			// ticketnum.
			_os_.marshal(this.ticketnum);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.ticketnum = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScLuckyTicketSync)
			{
				com.syvanex.shop.ScLuckyTicketSync _o_ = (com.syvanex.shop.ScLuckyTicketSync)_o1_;
				return this.ticketnum == _o_.ticketnum;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Hash is the count itself.
			_h_ += this.ticketnum;
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.ticketnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(com.syvanex.shop.ScLuckyTicketSync _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Difference of counts: 3 against 8 returns -5, and the result is zero exactly when
			// Equals is true.
			_c_ = this.ticketnum - _o_.ticketnum;
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
