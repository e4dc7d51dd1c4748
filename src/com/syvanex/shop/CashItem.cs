/*
 * Holds one cash-shop entry of six integers that OctetsStream can carry and that can be compared
 * and sorted. marshal and unmarshal move the fields in the same fixed order. Equals, GetHashCode
 * and CompareTo each use all six fields, so CompareTo returns zero exactly when Equals is true for
 * two CashItem values.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.shop
{
		public class CashItem : Marshal, System.IComparable<CashItem>
		{
		public System.Int32 itemid;
		public System.Int32 gold;
		public System.Int32 giftgold;
		public System.Int32 needrmb;
		public System.Int32 hot;
		public System.Int32 firstdouble;

		//默认构造函数
		public CashItem()
		{
		}

		//带参数构造函数，用于初始化非原生类型
		public CashItem(System.Int32 _itemid_,
			System.Int32 _gold_,
			System.Int32 _giftgold_,
			System.Int32 _needrmb_,
			System.Int32 _hot_,
			System.Int32 _firstdouble_)
		{
			itemid = _itemid_; gold = _gold_; giftgold = _giftgold_; needrmb = _needrmb_; hot = _hot_; firstdouble = _firstdouble_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(itemid);
			_os_.marshal(gold);
			_os_.marshal(giftgold);
			_os_.marshal(needrmb);
			_os_.marshal(hot);
			_os_.marshal(firstdouble);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			itemid = _os_.unmarshal_int();
			gold = _os_.unmarshal_int();
			giftgold = _os_.unmarshal_int();
			needrmb = _os_.unmarshal_int();
			hot = _os_.unmarshal_int();
			firstdouble = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CashItem)
			{
				CashItem _o_ = (CashItem)_o1_;
				if (itemid != _o_.itemid) return false;
				if (gold != _o_.gold) return false;
				if (giftgold != _o_.giftgold) return false;
				if (needrmb != _o_.needrmb) return false;
				if (hot != _o_.hot) return false;
				if (firstdouble != _o_.firstdouble) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += itemid;
			__h += gold;
			__h += giftgold;
			__h += needrmb;
			__h += hot;
			__h += firstdouble;
			// The hash is the plain sum of the six fields, so gold 10 with giftgold 0 hashes the
			// same as gold 0 with giftgold 10.
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(itemid).Append(",");
			__sb__.Append(gold).Append(",");
			__sb__.Append(giftgold).Append(",");
			__sb__.Append(needrmb).Append(",");
			__sb__.Append(hot).Append(",");
			// The output looks like (7,100,20,10,1,0,), with a trailing comma after the last
			// field.
			__sb__.Append(firstdouble).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Orders by itemid first, then by gold, giftgold, needrmb, hot and firstdouble, and
		/// returns the first nonzero difference. itemid 5 against 3 returns 2 without looking
		/// further; a later field decides only when all earlier ones match.
		/// </summary>
		public int CompareTo(CashItem _o_)
		{
			// The same instance compares as equal without reading any field.
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = itemid - _o_.itemid; if (0 != _c_) return _c_;
			_c_ = gold - _o_.gold; if (0 != _c_) return _c_;
			_c_ = giftgold - _o_.giftgold; if (0 != _c_) return _c_;
			_c_ = needrmb - _o_.needrmb; if (0 != _c_) return _c_;
			_c_ = hot - _o_.hot; if (0 != _c_) return _c_;
			_c_ = firstdouble - _o_.firstdouble; if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
