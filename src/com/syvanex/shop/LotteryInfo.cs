/*
 * Pairs an id with a value as a record that OctetsStream can carry and that sorts by id, then by
 * value. marshal and unmarshal must keep the id-then-value order.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.shop
{
		public class LotteryInfo : Marshal, System.IComparable<LotteryInfo>
		{
		public System.Int32 id;
		public System.Int32 value;

		//默认构造函数
		public LotteryInfo()
		{
		}

		//带参数构造函数，用于初始化非原生类型
		public LotteryInfo(System.Int32 _id_,
			System.Int32 _value_)
		{
			id = _id_; value = _value_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(value);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			value = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is LotteryInfo)
			{
				LotteryInfo _o_ = (LotteryInfo)_o1_;
				if (id != _o_.id) return false;
				if (value != _o_.value) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += id;
			__h += value;
			// The hash is id + value, so (1,2) and (2,1) get the same hash while Equals still
			// tells them apart.
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(id).Append(",");
			__sb__.Append(value).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns the first nonzero difference: id 4 against id 9 gives -5. Only equal ids fall
		/// through to comparing value, so (4,10) against (4,7) gives 3.
		/// </summary>
		public int CompareTo(LotteryInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id; if (0 != _c_) return _c_;
			_c_ = value - _o_.value; if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
