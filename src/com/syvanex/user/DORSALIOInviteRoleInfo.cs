/*
 * Holds a role id, role name and level as a value OctetsStream can carry. marshal writes roleid,
 * then the "utf-16" rolename, then level, and unmarshal reads in that same order, which both
 * methods must keep.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.user
{
		public class DORSALIOInviteRoleInfo : Marshal
		{
		public System.Int32 roleid;
		public System.String rolename;
		public System.Int32 level;

		//默认构造函数
		public DORSALIOInviteRoleInfo()
		{
			// An empty rolename lets Equals, GetHashCode and ToString run on a default-built
			// instance.
			rolename = "";
		}

		//带参数构造函数，用于初始化非原生类型
		public DORSALIOInviteRoleInfo(System.Int32 _roleid_,
			System.String _rolename_,
			System.Int32 _level_)
		{
			roleid = _roleid_; rolename = _rolename_; level = _level_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(rolename, "utf-16");
			_os_.marshal(level);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			rolename = _os_.unmarshal_String("utf-16");
			level = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is DORSALIOInviteRoleInfo)
			{
				DORSALIOInviteRoleInfo _o_ = (DORSALIOInviteRoleInfo)_o1_;
				if (roleid != _o_.roleid) return false;
				// Names compare ordinally and case-sensitively.
				if (!rolename.Equals(_o_.rolename)) return false;
				if (level != _o_.level) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += roleid;
			__h = __h + rolename.GetHashCode();
			__h += level;
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(roleid).Append(",");
			// Only the name's length is printed: roleid 7, a four-character name and level 20 give
			// (7,T4,20,).
			__sb__.Append("T").Append(rolename.Length).Append(",");
			__sb__.Append(level).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
