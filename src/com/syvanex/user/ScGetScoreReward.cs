/*
 * Carries a score reward of gold and bloodgem as a two-int network message. marshal and unmarshal
 * handle gold before bloodgem, and process passes the message to UserManager.Response. The nested
 * Factory gives a zeroed instance to fill.
 */
using System;
using System.Text;

using com.syvanex.io;

namespace com.syvanex.user {
	public class ScGetScoreReward : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114142;

		public int gold;	//奖励的金币数
		public int bloodgem;	//奖励的血魔石数

		public ScGetScoreReward()
		{
		}

		public ScGetScoreReward(int _gold_,int _bloodgem_) {
			gold = _gold_;
			bloodgem = _bloodgem_;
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
				return new ScGetScoreReward();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(gold);
			_os_.marshal(bloodgem);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.gold = _os_.unmarshal_int();
			this.bloodgem = _os_.unmarshal_int();
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScGetScoreReward) {
				ScGetScoreReward _o_ = (ScGetScoreReward) _o1_;
				if (gold != _o_.gold) return false;
				if (bloodgem != _o_.bloodgem) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += gold;
			// Sum of the two amounts, so gold 3 with bloodgem 5 and gold 5 with bloodgem 3 both
			// hash to 8.
			_h_ += bloodgem;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(gold).Append(",");
			_sb_.Append(bloodgem).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScGetScoreReward _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// gold decides first, and only equal gold falls through to bloodgem: gold 4 against 4
			// with bloodgem 1 against 6 returns -5.
			_c_ = gold - _o_.gold;
			if (0 != _c_) return _c_;
			_c_ = bloodgem - _o_.bloodgem;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
