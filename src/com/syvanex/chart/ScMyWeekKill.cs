/*
 * Carries killnum, position, pageindex and reward as one protocol message. marshal writes the four
 * ints to an OctetsStream, and unmarshal reads them back in the same order. process hands the
 * object to UserManager.Response. Equals, GetHashCode, ToString and CompareTo use all four fields,
 * and the Factory creates an instance with every field zero.
 */
using System.Text;
using com.syvanex.io;
using com.syvanex.chart;

namespace com.syvanex.chart
{
	public class ScMyWeekKill : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2752515;

		public int killnum;
		public int position;
		public int pageindex;
		/// <summary>
		/// reward is written last on the wire and compared last in CompareTo.
		/// </summary>
		public int reward;

		public ScMyWeekKill()
		{
		}

		public ScMyWeekKill(int _killnum_, int _position_, int _pageindex_, int _reward_)
		{
			killnum = _killnum_;
			position = _position_;
			pageindex = _pageindex_;
			reward = _reward_;
		}

		protected override void process()
		{
			UserManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(killnum);
			_os_.marshal(position);
			_os_.marshal(pageindex);
			// With four fields the layout is killnum, position, pageindex, reward, and unmarshal
			// must read in exactly this order.
			_os_.marshal(reward);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			killnum = _os_.unmarshal_int();
			position = _os_.unmarshal_int();
			pageindex = _os_.unmarshal_int();
			reward = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;

			if (_o1_ is ScMyWeekKill)
			{
				ScMyWeekKill _o_ = (ScMyWeekKill)_o1_;
				if (killnum != _o_.killnum) return false;
				if (position != _o_.position) return false;
				if (pageindex != _o_.pageindex) return false;
				if (reward != _o_.reward) return false;
				return true;
			}
			// Anything that is not a ScMyWeekKill, including null, ends here as unequal.
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += killnum;
			_h_ += position;
			_h_ += pageindex;
			// Example: (3,1,0,10) hashes to 14, and so does (10,0,1,3), though the two are not
			// Equal.
			_h_ += reward;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(killnum).Append(",");
			_s_.Append(position).Append(",");
			_s_.Append(pageindex).Append(",");
			_s_.Append(reward).Append(",");
			// Four values each end in a comma, so (3,1,0,10) prints as "(3,1,0,10,)".
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(ScMyWeekKill _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = killnum - _o_.killnum;
			if (0 != _c_) return _c_;
			_c_ = position - _o_.position;
			if (0 != _c_) return _c_;
			_c_ = pageindex - _o_.pageindex;
			if (0 != _c_) return _c_;
			// reward is reached only when killnum, position and pageindex are all equal.
			_c_ = reward - _o_.reward;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScMyWeekKill();
			}
		}
	}
}
