/*
 * Message holding one order-id string, serialized as UTF-16 through OctetsStream; process hands
 * the id to ThirdPartyDelegate.Instance.ConfirmLastPurchase.
 */
using System;
namespace com.syvanex.shop
{
	public class ScQueryOrderRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048603;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScQueryOrderRes();
			}
		}
		public string orderid;
		public ScQueryOrderRes()
		{
			// Starts empty rather than null, since Equals, GetHashCode and ToString call methods
			// on orderid.
			this.orderid = string.Empty;
		}
		public ScQueryOrderRes(string _orderid_)
		{
			this.orderid = _orderid_;
		}
		protected override void process()
		{
			ThirdPartyDelegate.Instance.ConfirmLastPurchase(this.orderid);
		}
		public override int getType()
		{
			return 1048603;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The encoding name must match the one unmarshal passes, or the id is decoded wrongly.
			_os_.marshal(this.orderid, "utf-16");
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.orderid = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScQueryOrderRes)
			{
				com.syvanex.shop.ScQueryOrderRes _o_ = (com.syvanex.shop.ScQueryOrderRes)_o1_;
				return this.orderid.Equals(_o_.orderid);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.orderid.GetHashCode();
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Logs only the length of the id, prefixed with T, so a 12-character id prints as
			// (T12,).
			_sb_.Append("T").Append(this.orderid.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
