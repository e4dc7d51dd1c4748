/*
 * Holds one present record as a value OctetsStream can carry: a type, the giver's name, an item
 * id, a count, a give time and an id. The string sits second on the wire, between presenttype and
 * itemid, and unmarshal reads in that same order. Moving a field in one method without the other
 * shifts every later read. Equals, GetHashCode and ToString use all six fields.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.shop
{
		public class PresentInfo : Marshal
		{
		public System.Int32 presenttype;
		public System.String givername;
		public System.Int32 itemid;
		public System.Int32 count;
		public System.Int32 givetime;
		public System.Int32 presentid;

		//默认构造函数
		public PresentInfo()
		{
			// givername starts empty so that Equals, GetHashCode and ToString, which call its
			// members, work on a default-built instance.
			givername = "";
		}

		//带参数构造函数，用于初始化非原生类型
		public PresentInfo(System.Int32 _presenttype_,
			System.String _givername_,
			System.Int32 _itemid_,
			System.Int32 _count_,
			System.Int32 _givetime_,
			System.Int32 _presentid_)
		{
			presenttype = _presenttype_; givername = _givername_; itemid = _itemid_; count = _count_; givetime = _givetime_; presentid = _presentid_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(presenttype);
			_os_.marshal(givername, "utf-16");
			_os_.marshal(itemid);
			_os_.marshal(count);
			_os_.marshal(givetime);
			_os_.marshal(presentid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			presenttype = _os_.unmarshal_int();
			givername = _os_.unmarshal_String("utf-16");
			itemid = _os_.unmarshal_int();
			count = _os_.unmarshal_int();
			givetime = _os_.unmarshal_int();
			presentid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is PresentInfo)
			{
				PresentInfo _o_ = (PresentInfo)_o1_;
				if (presenttype != _o_.presenttype) return false;
				if (!givername.Equals(_o_.givername)) return false;
				if (itemid != _o_.itemid) return false;
				if (count != _o_.count) return false;
				if (givetime != _o_.givetime) return false;
				if (presentid != _o_.presentid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += presenttype;
			__h = __h + givername.GetHashCode();
			__h += itemid;
			__h += count;
			__h += givetime;
			__h += presentid;
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(presenttype).Append(",");
			// givername appears only as its length, so a two-character name prints as T2, giving
			// for example (1,T2,300,5,0,9,).
			__sb__.Append("T").Append(givername.Length).Append(",");
			__sb__.Append(itemid).Append(",");
			__sb__.Append(count).Append(",");
			__sb__.Append(givetime).Append(",");
			__sb__.Append(presentid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
