
/*
 * Syncs four int counters (weekpoint, daypoint, remaintimes and win), written and read in that
 * fixed order with no length prefix, so the message is always four ints. process passes it to
 * FightManager.Response, and CompareTo orders messages field by field in the same order.
 */
using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.fight
{
	public class ScSuperRankPointSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245265;

		public int weekpoint;
		public int daypoint;
		public int remaintimes;
		public int win;

		/// <summary>
		/// All four counters default to 0 until unmarshal fills them.
		/// </summary>
		public ScSuperRankPointSync()
		{
		}


		public ScSuperRankPointSync(int _weekpoint_,int _daypoint_,int _remaintimes_,int _win_)
		{
			weekpoint = _weekpoint_;
			daypoint = _daypoint_;
			remaintimes = _remaintimes_;
			win = _win_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245265;
		}

		public bool _validator_()
		{
			// The message holds only plain ints, so every instance passes.
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(weekpoint);
			_os_.marshal(daypoint);
			_os_.marshal(remaintimes);
			_os_.marshal(win);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			weekpoint = _os_.unmarshal_int();
			daypoint = _os_.unmarshal_int();
			remaintimes = _os_.unmarshal_int();
			win = _os_.unmarshal_int();
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSuperRankPointSync)
			{
				ScSuperRankPointSync _o_ = (ScSuperRankPointSync)_o1_;
				if (weekpoint != _o_.weekpoint) return false;
				if (daypoint != _o_.daypoint) return false;
				if (remaintimes != _o_.remaintimes) return false;
				if (win != _o_.win) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is an order-independent sum: weekpoint 10 with daypoint 2 hashes the same
			// as weekpoint 2 with daypoint 10, though Equals still tells them apart.
			_h_ += weekpoint;
			_h_ += daypoint;
			_h_ += remaintimes;
			_h_ += win;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(weekpoint).Append(",");
			_sb_.Append(daypoint).Append(",");
			_sb_.Append(remaintimes).Append(",");
			_sb_.Append(win).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSuperRankPointSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The first nonzero difference decides the result. For example, with equal weekpoint
			// values, daypoint 5 against 3 returns 2 without looking at remaintimes or win.
			_c_ = weekpoint - _o_.weekpoint;
			if (0 != _c_) return _c_;
			_c_ = daypoint - _o_.daypoint;
			if (0 != _c_) return _c_;
			_c_ = remaintimes - _o_.remaintimes;
			if (0 != _c_) return _c_;
			_c_ = win - _o_.win;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSuperRankPointSync();
			}
		}
	}
}
