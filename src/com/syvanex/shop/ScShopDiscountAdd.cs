/*
 * Message wrapping a single ShopDiscountInfo, whose own marshal and unmarshal define the wire
 * layout; process passes the object to RechargeManager.Response. Validation, equality, hashing and
 * ordering all defer to iteminfo.
 */
using System;
namespace com.syvanex.shop
{
	public class ScShopDiscountAdd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048629;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScShopDiscountAdd();
			}
		}
		public com.syvanex.shop.ShopDiscountInfo iteminfo;
		public ScShopDiscountAdd()
		{
			// The default instance gets a fresh ShopDiscountInfo because unmarshal fills the
			// existing one in place instead of replacing it.
			this.iteminfo = new com.syvanex.shop.ShopDiscountInfo();
		}
		public ScShopDiscountAdd(com.syvanex.shop.ShopDiscountInfo _iteminfo_)
		{
			// Keeps the caller's object by reference.
			this.iteminfo = _iteminfo_;
		}
		protected override void process()
		{
			RechargeManager.Response(this);
		}
		public override int getType()
		{
			return 1048629;
		}
		public bool _validator_()
		{
			// Fails exactly when the wrapped entry's own check fails.
			if (!this.iteminfo._validator_())
			{
				return false;
			}
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.iteminfo);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.iteminfo.unmarshal(_os_);
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScShopDiscountAdd)
			{
				com.syvanex.shop.ScShopDiscountAdd _o_ = (com.syvanex.shop.ScShopDiscountAdd)_o1_;
				return this.iteminfo.Equals(_o_.iteminfo);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.iteminfo.GetHashCode();
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.iteminfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(com.syvanex.shop.ScShopDiscountAdd _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// The result comes entirely from ShopDiscountInfo.CompareTo; the wrapper adds no
			// tie-breaker.
			_c_ = this.iteminfo.CompareTo(_o_.iteminfo);
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
