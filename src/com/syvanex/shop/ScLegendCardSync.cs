/*
 * Single-int message holding a card count, serialized as one int through OctetsStream; process
 * passes the whole object to PromoteLegend.Sync.
 */
namespace com.syvanex.shop
{
	public class ScLegendCardSync : xio.Protocol
	{
		/// <summary>
		/// Must equal the value getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048638;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScLegendCardSync();
			}
		}
		public int cardnum;
		public ScLegendCardSync()
		{
		}
		public ScLegendCardSync(int _cardnum_)
		{
			this.cardnum = _cardnum_;
		}
		protected override void process()
		{
			PromoteLegend.Sync(this);
		}
		public override int getType()
		{
			return 1048638;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.cardnum);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.cardnum = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScLegendCardSync)
			{
				com.syvanex.shop.ScLegendCardSync _o_ = (com.syvanex.shop.ScLegendCardSync)_o1_;
				return this.cardnum == _o_.cardnum;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Hash is cardnum itself, so a count of 7 hashes to 7.
			_h_ += this.cardnum;
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the value followed by a comma, so cardnum 4 gives (4,).
			_sb_.Append(this.cardnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(com.syvanex.shop.ScLegendCardSync _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Returns the raw difference of the counts, so 9 against 4 gives 5; zero exactly when
			// Equals is true.
			_c_ = this.cardnum - _o_.cardnum;
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
