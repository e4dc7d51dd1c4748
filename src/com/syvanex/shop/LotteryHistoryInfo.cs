/*
 * Holds an id, a value and a role name as a record OctetsStream can carry. marshal and unmarshal
 * move the two integers and then the "utf-16" string in one fixed order, which both methods must
 * keep.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.shop
{
		public class LotteryHistoryInfo : Marshal
		{
		public System.Int32 id;
		public System.Int32 value;
		public System.String rolename;

		//默认构造函数
		public LotteryHistoryInfo()
		{
			// An empty rolename lets Equals, GetHashCode and ToString run on a default-built
			// instance, since each of them calls a member of rolename.
			rolename = "";
		}

		//带参数构造函数，用于初始化非原生类型
		public LotteryHistoryInfo(System.Int32 _id_,
			System.Int32 _value_,
			System.String _rolename_)
		{
			id = _id_; value = _value_; rolename = _rolename_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(value);
			_os_.marshal(rolename, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			value = _os_.unmarshal_int();
			rolename = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is LotteryHistoryInfo)
			{
				LotteryHistoryInfo _o_ = (LotteryHistoryInfo)_o1_;
				if (id != _o_.id) return false;
				if (value != _o_.value) return false;
				if (!rolename.Equals(_o_.rolename)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += id;
			__h += value;
			__h = __h + rolename.GetHashCode();
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(id).Append(",");
			__sb__.Append(value).Append(",");
			// Only the name's length is printed: id 3, value 50 and rolename "abcd" give
			// (3,50,T4,).
			__sb__.Append("T").Append(rolename.Length).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
