/*
 * Holds a role's id, name and four integer attributes as a value OctetsStream can carry. marshal
 * writes roleid, then the "utf-16" name, then viplevel, monthcard, rank and icon. unmarshal reads
 * them back in that same order, so the two methods must change together. Equals, GetHashCode and
 * ToString use all six fields.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.society
{
		public class OnlineChatRoleInfo : Marshal
		{
		public System.Int32 roleid;
		public System.String name;
		public System.Int32 viplevel;
		public System.Int32 monthcard;
		public System.Int32 rank;
		public System.Int32 icon;

		//默认构造函数
		public OnlineChatRoleInfo()
		{
			// An empty name lets Equals, GetHashCode and ToString run on a default-built instance,
			// since each of them calls a member of name.
			name = "";
		}

		//带参数构造函数，用于初始化非原生类型
		public OnlineChatRoleInfo(System.Int32 _roleid_,
			System.String _name_,
			System.Int32 _viplevel_,
			System.Int32 _monthcard_,
			System.Int32 _rank_,
			System.Int32 _icon_)
		{
			roleid = _roleid_; name = _name_; viplevel = _viplevel_; monthcard = _monthcard_; rank = _rank_; icon = _icon_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(name, "utf-16");
			_os_.marshal(viplevel);
			_os_.marshal(monthcard);
			_os_.marshal(rank);
			_os_.marshal(icon);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			viplevel = _os_.unmarshal_int();
			monthcard = _os_.unmarshal_int();
			rank = _os_.unmarshal_int();
			icon = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is OnlineChatRoleInfo)
			{
				OnlineChatRoleInfo _o_ = (OnlineChatRoleInfo)_o1_;
				if (roleid != _o_.roleid) return false;
				// The string comparison is ordinal and case-sensitive, so "Ab" and "ab" count as
				// different.
				if (!name.Equals(_o_.name)) return false;
				if (viplevel != _o_.viplevel) return false;
				if (monthcard != _o_.monthcard) return false;
				if (rank != _o_.rank) return false;
				if (icon != _o_.icon) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += roleid;
			__h = __h + name.GetHashCode();
			__h += viplevel;
			__h += monthcard;
			__h += rank;
			__h += icon;
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(roleid).Append(",");
			// Only the name's length is shown, so a five-character name yields something like
			// (12,T5,3,1,40,2,).
			__sb__.Append("T").Append(name.Length).Append(",");
			__sb__.Append(viplevel).Append(",");
			__sb__.Append(monthcard).Append(",");
			__sb__.Append(rank).Append(",");
			__sb__.Append(icon).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
