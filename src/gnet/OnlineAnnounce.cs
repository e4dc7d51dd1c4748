/*
 * Message of six integer fields (userid, localsid, remain_time, zoneid, aid, algorithm), written
 * and read as ints in that fixed order. Equals compares all six, GetHashCode sums them, and
 * CompareTo orders instances field by field in the same order.
 */
using xio;
using com.syvanex.io;

// protocol OnlineAnnounce: 110
namespace gnet
{
	public class OnlineAnnounce : Protocol
	{
		public const int PROTOCOL_TYPE = 110;

		public int userid;
		public int localsid;
		public int remain_time;
		public int zoneid;
		public int aid;
		public int algorithm;

		/// <summary>
		/// userid and localsid stay at their int default of 0, and the other four are set to 0
		/// explicitly. As a result, a Factory-made instance has every field at 0 before unmarshal.
		/// </summary>
		public OnlineAnnounce()
		{
			remain_time = 0;
			zoneid = 0;
			aid = 0;
			algorithm = 0;
		}

		public OnlineAnnounce(int _userid_, int _localsid_, int _remain_time_, int _zoneid_, int _aid_, int _algorithm_)
		{
			userid = _userid_;
			localsid = _localsid_;
			remain_time = _remain_time_;
			zoneid = _zoneid_;
			aid = _aid_;
			algorithm = _algorithm_;
		}


		protected override void process()
		{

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
			_os_.marshal(userid);
			_os_.marshal(localsid);
			_os_.marshal(remain_time);
			_os_.marshal(zoneid);
			_os_.marshal(aid);
			_os_.marshal(algorithm);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			userid = _os_.unmarshal_int();
			localsid = _os_.unmarshal_int();
			remain_time = _os_.unmarshal_int();
			zoneid = _os_.unmarshal_int();
			aid = _os_.unmarshal_int();
			algorithm = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is OnlineAnnounce) {
				OnlineAnnounce _o_ = (OnlineAnnounce)_o1_;
				if (userid != _o_.userid) return false;
				if (localsid != _o_.localsid) return false;
				if (remain_time != _o_.remain_time) return false;
				if (zoneid != _o_.zoneid) return false;
				if (aid != _o_.aid) return false;
				if (algorithm != _o_.algorithm) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash is the plain sum of the fields. Messages with swapped values, such as
			// userid 1, localsid 2 versus userid 2, localsid 1, hash the same while Equals still
			// tells them apart.
			int _h_ = 0;
			_h_ += userid;
			_h_ += localsid;
			_h_ += remain_time;
			_h_ += zoneid;
			_h_ += aid;
			_h_ += algorithm;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(userid).Append(",");
			_s_.Append(localsid).Append(",");
			_s_.Append(remain_time).Append(",");
			_s_.Append(zoneid).Append(",");
			_s_.Append(aid).Append(",");
			_s_.Append(algorithm).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Lexicographic: the first field whose difference is nonzero decides. With equal userid
		/// and localsid 3 against 8, the result is -5 and later fields are not checked.
		/// </summary>
		public int CompareTo(OnlineAnnounce _o_){
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = userid - _o_.userid;
			if (0 != _c_) return _c_;
			_c_ = localsid - _o_.localsid;
			if (0 != _c_) return _c_;
			_c_ = remain_time - _o_.remain_time;
			if (0 != _c_) return _c_;
			_c_ = zoneid - _o_.zoneid;
			if (0 != _c_) return _c_;
			_c_ = aid - _o_.aid;
			if (0 != _c_) return _c_;
			_c_ = algorithm - _o_.algorithm;
			if (0 != _c_) return _c_;
			// Reached only when all six fields match, so _c_ is 0 here.
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new OnlineAnnounce();
			}
		}
	}
}
