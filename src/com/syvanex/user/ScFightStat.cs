/*
 * Carries a player's combat statistics as a network message made of eight numeric fields. marshal
 * writes them to an OctetsStream and unmarshal reads them back in the same fixed order, so the two
 * methods must change together if a field is added or moved. The nested Factory produces an empty
 * instance for unmarshal to fill, and process passes the filled message to UserManager.Response.
 * Equals, GetHashCode and ToString cover the same eight fields.
 */
using System;
using System.Text;

using com.syvanex.io;

namespace com.syvanex.user {
	public class ScFightStat : xio.Protocol
	{
		/// <summary>
		/// Type identifier returned by getType; it is a constant, so every instance reports the
		/// same value.
		/// </summary>
		public const int PROTOCOL_TYPE = 1114134;

		public int killnum;	//击杀总人数
		public int headshots;
		public float killrate;	//命中率
		public int ranknum;	//排位赛场次
		public int roomnum;	//自定义房间场次
		public int weekkill;	//本周击杀数
		public int rankwin;	//排位赛胜利次数
		public int rankpoint;	//排位赛积分

		public ScFightStat()
		{
		}

		public ScFightStat(int _killnum_,int _headshots_,float _killrate_,int _ranknum_,int _roomnum_,int _weekkill_,int _rankwin_,int _rankpoint_) {
			killnum = _killnum_;
			headshots = _headshots_;
			killrate = _killrate_;
			ranknum = _ranknum_;
			roomnum = _roomnum_;
			weekkill = _weekkill_;
			rankwin = _rankwin_;
			rankpoint = _rankpoint_;
		}

		protected override void process() {
			UserManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}


		public class Factory : IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new ScFightStat();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Write order is the wire layout: killrate is the only float and sits third, and
			// unmarshal must read the fields in exactly this sequence or every later field shifts.
			_os_.marshal(killnum);
			_os_.marshal(headshots);
			_os_.marshal(killrate);
			_os_.marshal(ranknum);
			_os_.marshal(roomnum);
			_os_.marshal(weekkill);
			_os_.marshal(rankwin);
			_os_.marshal(rankpoint);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.killnum = _os_.unmarshal_int();
			this.headshots = _os_.unmarshal_int();
			this.killrate = _os_.unmarshal_float();
			this.ranknum = _os_.unmarshal_int();
			this.roomnum = _os_.unmarshal_int();
			this.weekkill = _os_.unmarshal_int();
			this.rankwin = _os_.unmarshal_int();
			this.rankpoint = _os_.unmarshal_int();
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScFightStat) {
				ScFightStat _o_ = (ScFightStat) _o1_;
				if (killnum != _o_.killnum) return false;
				if (headshots != _o_.headshots) return false;
				if (killrate != _o_.killrate) return false;
				if (ranknum != _o_.ranknum) return false;
				if (roomnum != _o_.roomnum) return false;
				if (weekkill != _o_.weekkill) return false;
				if (rankwin != _o_.rankwin) return false;
				if (rankpoint != _o_.rankpoint) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += killnum;
			_h_ += headshots;
			// The cast drops the fraction of killrate, so 0.75 and 0.2 both add 0 and two messages
			// differing only there hash alike while Equals still separates them; the running sum
			// wraps on int overflow in the default unchecked context.
			_h_ += (int)killrate;
			_h_ += ranknum;
			_h_ += roomnum;
			_h_ += weekkill;
			_h_ += rankwin;
			_h_ += rankpoint;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(killnum).Append(",");
			_sb_.Append(headshots).Append(",");
			_sb_.Append(killrate).Append(",");
			_sb_.Append(ranknum).Append(",");
			_sb_.Append(roomnum).Append(",");
			_sb_.Append(weekkill).Append(",");
			_sb_.Append(rankwin).Append(",");
			_sb_.Append(rankpoint).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
