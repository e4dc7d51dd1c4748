/*
 * Holds ten fields describing one group and its owner, eight integers and two strings, as a value
 * OctetsStream can carry. marshal writes them in declaration order, with name fourth and ownername
 * sixth, and unmarshal reads in the same order. Inserting or moving a field in one method alone
 * makes every later value come from the wrong bytes. Equals compares all ten fields, GetHashCode
 * sums them, and ToString prints the two strings only as lengths.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.society
{
		public class SocietyBriefInfo : Marshal
		{
		public System.Int32 id;
		public System.Int32 flag;
		public System.Int32 icon;
		public System.String name;
		public System.Int32 ownerid;
		public System.String ownername;
		public System.Int32 count;
		public System.Int32 capacity;
		public System.Int32 score;
		public System.Int32 level;

		//默认构造函数
		public SocietyBriefInfo()
		{
			// Both strings start empty because Equals, GetHashCode and ToString call members of
			// name and ownername.
			name = "";
			ownername = "";
		}

		//带参数构造函数，用于初始化非原生类型
		public SocietyBriefInfo(System.Int32 _id_,
			System.Int32 _flag_,
			System.Int32 _icon_,
			System.String _name_,
			System.Int32 _ownerid_,
			System.String _ownername_,
			System.Int32 _count_,
			System.Int32 _capacity_,
			System.Int32 _score_,
			System.Int32 _level_)
		{
			id = _id_; flag = _flag_; icon = _icon_; name = _name_; ownerid = _ownerid_; ownername = _ownername_; count = _count_; capacity = _capacity_; score = _score_; level = _level_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(flag);
			_os_.marshal(icon);
			_os_.marshal(name, "utf-16");
			_os_.marshal(ownerid);
			_os_.marshal(ownername, "utf-16");
			_os_.marshal(count);
			_os_.marshal(capacity);
			_os_.marshal(score);
			_os_.marshal(level);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			flag = _os_.unmarshal_int();
			icon = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			ownerid = _os_.unmarshal_int();
			ownername = _os_.unmarshal_String("utf-16");
			count = _os_.unmarshal_int();
			capacity = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			level = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is SocietyBriefInfo)
			{
				SocietyBriefInfo _o_ = (SocietyBriefInfo)_o1_;
				if (id != _o_.id) return false;
				if (flag != _o_.flag) return false;
				if (icon != _o_.icon) return false;
				// Strings are compared ordinally and case-sensitively, so names that differ only
				// in case are not equal.
				if (!name.Equals(_o_.name)) return false;
				if (ownerid != _o_.ownerid) return false;
				if (!ownername.Equals(_o_.ownername)) return false;
				if (count != _o_.count) return false;
				if (capacity != _o_.capacity) return false;
				if (score != _o_.score) return false;
				if (level != _o_.level) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += id;
			__h += flag;
			__h += icon;
			__h = __h + name.GetHashCode();
			__h += ownerid;
			__h = __h + ownername.GetHashCode();
			__h += count;
			__h += capacity;
			__h += score;
			// Each field is added in turn, so values swapped between fields give the same hash:
			// count 3 with capacity 5 hashes the same as count 5 with capacity 3.
			__h += level;
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(id).Append(",");
			__sb__.Append(flag).Append(",");
			__sb__.Append(icon).Append(",");
			__sb__.Append("T").Append(name.Length).Append(",");
			__sb__.Append(ownerid).Append(",");
			// With name "abc" and an empty ownername, the output carries T3 and T0 in the fourth
			// and sixth places.
			__sb__.Append("T").Append(ownername.Length).Append(",");
			__sb__.Append(count).Append(",");
			__sb__.Append(capacity).Append(",");
			__sb__.Append(score).Append(",");
			__sb__.Append(level).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
