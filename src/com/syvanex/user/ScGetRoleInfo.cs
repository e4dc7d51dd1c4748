/*
 * Carries a role's profile as a network message: id, level, two strings, a medal map, status
 * flags, combat statistics and a list of Equip entries. marshal writes each collection as a
 * compact count followed by its items, and unmarshal reads them back in the same order, appending
 * to the collections it already holds. The nested Factory supplies an instance with empty strings
 * and collections to fill. _validator_ delegates to each Equip, and process hands the message to
 * ViewManager.Response.
 */
using System;
using System.Text;
using System.Collections.Generic;

using com.syvanex.io;
using com.syvanex.equip;

namespace com.syvanex.user {
	public class ScGetRoleInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114159;

		public int roleid;	//角色ID
		public int rank;	//角色等级
		public String name;	//角色名
		public int iconid;	//头像编号
		public String teamname;	//军团名
		public Dictionary<int, int> medals;	//勋章
		public int vipstatus;	//VIP状态
		public int monthcard;	//月卡状态
		public int killnum;	//击杀总人数
		public int headshots;	//爆头总数
		public float killrate;	//命中率
		public int ranknum;	//排位赛场次
		public int rankwin;	//排位赛胜利次数
		public int rankpoint;	//排位赛积分
		public List<Equip> equip;	//武器平台信息

		public ScGetRoleInfo()
		{
			// Empty strings and collections let unmarshal append straight into medals and equip,
			// and keep Equals, GetHashCode and ToString clear of nulls.
			name = string.Empty;
			teamname = string.Empty;
			medals = new Dictionary<int, int>();
			equip = new List<Equip>();
		}

		public ScGetRoleInfo(int _roleid_,int _rank_,String _name_,int _iconid_,String _teamname_,Dictionary<int, int> _medals_,int _vipstatus_,int _monthcard_,int _killnum_,int _headshots_,float _killrate_,int _ranknum_,int _rankwin_,int _rankpoint_,List<Equip> _equip_) {
			roleid = _roleid_;
			rank = _rank_;
			name = _name_;
			iconid = _iconid_;
			teamname = _teamname_;
			medals = _medals_;
			vipstatus = _vipstatus_;
			monthcard = _monthcard_;
			killnum = _killnum_;
			headshots = _headshots_;
			killrate = _killrate_;
			ranknum = _ranknum_;
			rankwin = _rankwin_;
			rankpoint = _rankpoint_;
			equip = _equip_;
		}

		protected override void process() {
			ViewManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			// The message is valid only if every Equip passes its own check; an empty list is
			// valid.
			foreach (Equip _v_ in equip)
				if (!_v_._validator_()) return false;
			return true;
		}


		public class Factory : IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new ScGetRoleInfo();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(rank);
			_os_.marshal(name, "utf-16");
			_os_.marshal(iconid);
			_os_.marshal(teamname, "utf-16");
			// Each collection is prefixed by its element count in compact form, read back by
			// uncompact_uint32; the medals then follow as key, value pairs of ints.
			_os_.compact_uint32(medals.Count);
			foreach (KeyValuePair<int, int> _e_ in medals) {
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(vipstatus);
			_os_.marshal(monthcard);
			_os_.marshal(killnum);
			_os_.marshal(headshots);
			_os_.marshal(killrate);
			_os_.marshal(ranknum);
			_os_.marshal(rankwin);
			_os_.marshal(rankpoint);
			_os_.compact_uint32(equip.Count);
			foreach (Equip _e_ in equip) {
				// The cast selects the stream's marshal overload taking Marshal, and unmarshal
				// reads each entry back with Equip.unmarshal, so both sides depend on Equip's own
				// layout.
				_os_.marshal((Marshal)_e_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.rank = _os_.unmarshal_int();
			this.name = _os_.unmarshal_String("utf-16");
			this.iconid = _os_.unmarshal_int();
			this.teamname = _os_.unmarshal_String("utf-16");
			// A count of 0 skips the loop; Dictionary.Add throws on a repeated key, so a stream
			// carrying the same medal key twice fails here.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--) {
				int _k_ = _os_.unmarshal_int();
				int _v_ = _os_.unmarshal_int();
				medals.Add(_k_, _v_);
			}
			this.vipstatus = _os_.unmarshal_int();
			this.monthcard = _os_.unmarshal_int();
			this.killnum = _os_.unmarshal_int();
			this.headshots = _os_.unmarshal_int();
			this.killrate = _os_.unmarshal_float();
			this.ranknum = _os_.unmarshal_int();
			this.rankwin = _os_.unmarshal_int();
			this.rankpoint = _os_.unmarshal_int();
			// Entries are appended to the list already held; a fresh instance from Factory starts
			// empty, so the list ends with exactly the decoded count.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; _i_--) {
				Equip _v_ = new Equip();
				_v_.unmarshal(_os_);
				equip.Add(_v_);
			}
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScGetRoleInfo) {
				ScGetRoleInfo _o_ = (ScGetRoleInfo) _o1_;
				if (roleid != _o_.roleid) return false;
				if (rank != _o_.rank) return false;
				if (!name.Equals(_o_.name)) return false;
				if (iconid != _o_.iconid) return false;
				if (!teamname.Equals(_o_.teamname)) return false;
				// Dictionary and List do not override Equals, so this check and the equip check
				// below pass only when both messages share the same collection instances.
				if (!medals.Equals(_o_.medals)) return false;
				if (vipstatus != _o_.vipstatus) return false;
				if (monthcard != _o_.monthcard) return false;
				if (killnum != _o_.killnum) return false;
				if (headshots != _o_.headshots) return false;
				if (killrate != _o_.killrate) return false;
				if (ranknum != _o_.ranknum) return false;
				if (rankwin != _o_.rankwin) return false;
				if (rankpoint != _o_.rankpoint) return false;
				if (!equip.Equals(_o_.equip)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;
			_h_ += rank;
			_h_ += name.GetHashCode();
			_h_ += iconid;
			_h_ += teamname.GetHashCode();
			_h_ += medals.GetHashCode();
			_h_ += vipstatus;
			_h_ += monthcard;
			_h_ += killnum;
			_h_ += headshots;
			_h_ += (int)killrate;
			_h_ += ranknum;
			_h_ += rankwin;
			_h_ += rankpoint;
			_h_ += equip.GetHashCode();
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(rank).Append(",");
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(iconid).Append(",");
			_sb_.Append("T").Append(teamname.Length).Append(",");
			// Appending a collection writes what its ToString returns, which for Dictionary and
			// List is the type name, not the contents.
			_sb_.Append(medals).Append(",");
			_sb_.Append(vipstatus).Append(",");
			_sb_.Append(monthcard).Append(",");
			_sb_.Append(killnum).Append(",");
			_sb_.Append(headshots).Append(",");
			_sb_.Append(killrate).Append(",");
			_sb_.Append(ranknum).Append(",");
			_sb_.Append(rankwin).Append(",");
			_sb_.Append(rankpoint).Append(",");
			_sb_.Append(equip).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
