/*
 * Holds one member record of eleven fields, ten integers and a name, as a value OctetsStream can
 * carry. marshal writes them in declaration order, with monthcard first, name eighth and
 * lastonlinetime last. unmarshal reads in that same order, so both methods must be edited
 * together. Equals checks all eleven fields, GetHashCode adds them together, and ToString prints
 * each integer but only the name's length.
 */
using com.syvanex.io;
using System;
using System.Text;
 
namespace com.syvanex.society
{
		public class SocietyRoleInfo : Marshal
		{
		public System.Int32 monthcard;
		public System.Int32 iconid;
		public System.Int32 viplevel;
		public System.Int32 roleid;
		public System.Int32 contripoint;
		public System.Int32 cachelevel;
		public System.Int32 jointime;
		public System.String name;
		public System.Int32 job;
		public System.Int32 rankwins;
		public System.Int32 lastonlinetime;

		//默认构造函数
		public SocietyRoleInfo()
		{
			// An empty name lets Equals, GetHashCode and ToString run on a default-built instance,
			// since each of them calls a member of name.
			name = "";
		}

		//带参数构造函数，用于初始化非原生类型
		public SocietyRoleInfo(System.Int32 _monthcard_,
			System.Int32 _iconid_,
			System.Int32 _viplevel_,
			System.Int32 _roleid_,
			System.Int32 _contripoint_,
			System.Int32 _cachelevel_,
			System.Int32 _jointime_,
			System.String _name_,
			System.Int32 _job_,
			System.Int32 _rankwins_,
			System.Int32 _lastonlinetime_)
		{
			monthcard = _monthcard_; iconid = _iconid_; viplevel = _viplevel_; roleid = _roleid_; contripoint = _contripoint_; cachelevel = _cachelevel_; jointime = _jointime_; name = _name_; job = _job_; rankwins = _rankwins_; lastonlinetime = _lastonlinetime_;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(monthcard);
			_os_.marshal(iconid);
			_os_.marshal(viplevel);
			_os_.marshal(roleid);
			_os_.marshal(contripoint);
			_os_.marshal(cachelevel);
			_os_.marshal(jointime);
			// The only string sits between jointime and job on the wire, and unmarshal reads it at
			// the same point with the same "utf-16" name.
			_os_.marshal(name, "utf-16");
			_os_.marshal(job);
			_os_.marshal(rankwins);
			_os_.marshal(lastonlinetime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			monthcard = _os_.unmarshal_int();
			iconid = _os_.unmarshal_int();
			viplevel = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			contripoint = _os_.unmarshal_int();
			cachelevel = _os_.unmarshal_int();
			jointime = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			job = _os_.unmarshal_int();
			rankwins = _os_.unmarshal_int();
			lastonlinetime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is SocietyRoleInfo)
			{
				SocietyRoleInfo _o_ = (SocietyRoleInfo)_o1_;
				// Fields are checked in declaration order and the first mismatch returns false. An
				// instance that differs only in lastonlinetime is rejected after ten matching
				// checks.
				if (monthcard != _o_.monthcard) return false;
				if (iconid != _o_.iconid) return false;
				if (viplevel != _o_.viplevel) return false;
				if (roleid != _o_.roleid) return false;
				if (contripoint != _o_.contripoint) return false;
				if (cachelevel != _o_.cachelevel) return false;
				if (jointime != _o_.jointime) return false;
				if (!name.Equals(_o_.name)) return false;
				if (job != _o_.job) return false;
				if (rankwins != _o_.rankwins) return false;
				if (lastonlinetime != _o_.lastonlinetime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0; 
			__h += monthcard;
			__h += iconid;
			__h += viplevel;
			__h += roleid;
			__h += contripoint;
			__h += cachelevel;
			__h += jointime;
			// The name's hash is added into the same running sum as the integers. Two records that
			// differ only by values swapped between integer fields, such as job and rankwins,
			// share a hash.
			__h = __h + name.GetHashCode();
			__h += job;
			__h += rankwins;
			__h += lastonlinetime;
			return __h;
		}

		public override System.String ToString()
		{
			StringBuilder __sb__ = new StringBuilder(); 
			__sb__.Append("(");
			__sb__.Append(monthcard).Append(",");
			__sb__.Append(iconid).Append(",");
			__sb__.Append(viplevel).Append(",");
			__sb__.Append(roleid).Append(",");
			__sb__.Append(contripoint).Append(",");
			__sb__.Append(cachelevel).Append(",");
			__sb__.Append(jointime).Append(",");
			// The name shows as T and its length, so a six-character name puts T6 between the
			// jointime value and the job value.
			__sb__.Append("T").Append(name.Length).Append(",");
			__sb__.Append(job).Append(",");
			__sb__.Append(rankwins).Append(",");
			__sb__.Append(lastonlinetime).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
