/*
 * Message holding a linked list of ShopDiscountInfo entries, laid out as a compact count followed
 * by each entry in list order; process passes it to RechargeManager.Response, the same handler
 * ScShopDiscountAdd uses. Unmarshal appends to the current list, so it expects the empty list the
 * default constructor and Factory provide.
 */
using System;
namespace com.syvanex.shop
{
	public class ScShopDiscountInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048628;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScShopDiscountInfo();
			}
		}
		public System.Collections.Generic.LinkedList<com.syvanex.shop.ShopDiscountInfo> items;
		public ScShopDiscountInfo()
		{
			this.items = new System.Collections.Generic.LinkedList<com.syvanex.shop.ShopDiscountInfo>();
		}
		public ScShopDiscountInfo(System.Collections.Generic.LinkedList<com.syvanex.shop.ShopDiscountInfo> _items_)
		{
			this.items = _items_;
		}
		protected override void process()
		{
			RechargeManager.Response(this);
		}
		public override int getType()
		{
			return 1048628;
		}
		public bool _validator_()
		{
			// Returns false at the first entry that fails its own check; an empty list is valid.
			using (System.Collections.Generic.LinkedList<com.syvanex.shop.ShopDiscountInfo>.Enumerator enumerator = this.items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					com.syvanex.shop.ShopDiscountInfo _v_ = enumerator.Current;
					if (!_v_._validator_())
					{
						return false;
					}
				}
			}
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The count precedes the entries so the reader knows how many to decode.
			_os_.compact_uint32(this.items.Count);
			using (System.Collections.Generic.LinkedList<com.syvanex.shop.ShopDiscountInfo>.Enumerator enumerator = this.items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					com.syvanex.shop.ShopDiscountInfo _v_ = enumerator.Current;
					_os_.marshal(_v_);
				}
			}
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Each pass decodes into a new entry and appends it, keeping wire order; a count of 0
			// adds nothing.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--)
			{
				com.syvanex.shop.ShopDiscountInfo _v_ = new com.syvanex.shop.ShopDiscountInfo();
				_v_.unmarshal(_os_);
				this.items.AddLast(_v_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScShopDiscountInfo)
			{
				com.syvanex.shop.ScShopDiscountInfo _o_ = (com.syvanex.shop.ScShopDiscountInfo)_o1_;
				// LinkedList keeps reference Equals, so only the same list instance compares
				// equal, not one with matching entries.
				return this.items.Equals(_o_.items);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Reference-based hash of the list, consistent with the reference comparison in
			// Equals.
			_h_ += this.items.GetHashCode();
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.items).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
