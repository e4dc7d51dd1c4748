/*
 * Holds a discount entry for one shop item as a value that OctetsStream can carry: a shopitemid, a
 * discount and a needvip value. Entries sort by those three fields in turn. marshal and unmarshal
 * keep the same field order.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.shop
{
		public class ShopDiscountInfo : Marshal, System.IComparable<ShopDiscountInfo>
		{
		public System.Int32 shopitemid;
		public System.Int32 discount;
		public System.Int32 needvip;

		//默认构造函数
		public ShopDiscountInfo()
		{
		}

		//带参数构造函数，用于初始化非原生类型
		public ShopDiscountInfo(System.Int32 _shopitemid_,
			System.Int32 _discount_,
			System.Int32 _needvip_)
		{
			shopitemid = _shopitemid_; discount = _discount_; needvip = _needvip_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(shopitemid);
			_os_.marshal(discount);
			_os_.marshal(needvip);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			shopitemid = _os_.unmarshal_int();
			discount = _os_.unmarshal_int();
			needvip = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ShopDiscountInfo)
			{
				ShopDiscountInfo _o_ = (ShopDiscountInfo)_o1_;
				if (shopitemid != _o_.shopitemid) return false;
				if (discount != _o_.discount) return false;
				if (needvip != _o_.needvip) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += shopitemid;
			__h += discount;
			__h += needvip;
			// The hash is a plain sum of the three fields, so (1,90,0) and (90,1,0) share a hash.
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(shopitemid).Append(",");
			__sb__.Append(discount).Append(",");
			__sb__.Append(needvip).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Sorts by shopitemid, then discount, then needvip, and returns the first nonzero
		/// difference. (2,80,0) against (2,90,0) gives -10, because the ids match and discount
		/// decides.
		/// </summary>
		public int CompareTo(ShopDiscountInfo _o_)
		{
			// Comparing an instance with itself returns 0 at once.
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = shopitemid - _o_.shopitemid; if (0 != _c_) return _c_;
			_c_ = discount - _o_.discount; if (0 != _c_) return _c_;
			_c_ = needvip - _o_.needvip; if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
