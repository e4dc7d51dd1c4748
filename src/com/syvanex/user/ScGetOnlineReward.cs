/*
 * Carries a result code plus gold, bloodgem and exp amounts as a network message, marshalled and
 * unmarshalled in that order. The nested Factory supplies a zeroed instance, and process forwards
 * the whole message to UserManager.Response. CompareTo orders by result before any amount.
 */
using System;
using System.Text;

using com.syvanex.io;

namespace com.syvanex.user {
	public class ScGetOnlineReward : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114136;

		/// <summary>
		/// Named values for result; a zero result matches neither, and this class never checks
		/// result against them itself.
		/// </summary>
		public const int TIME_ERROR = 1;	//时间不对
		public const int NOREWARD_ERROR = 2;	//领取奖励的次数已经超出该时间奖励次数

		public int result;	//结果
		public int gold;	//奖励的金币数
		public int bloodgem;	//奖励的血魔石数
		public int exp;	//奖励的经验数

		public ScGetOnlineReward()
		{
		}

		public ScGetOnlineReward(int _result_,int _gold_,int _bloodgem_,int _exp_) {
			result = _result_;
			gold = _gold_;
			bloodgem = _bloodgem_;
			exp = _exp_;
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
				return new ScGetOnlineReward();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(gold);
			_os_.marshal(bloodgem);
			_os_.marshal(exp);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// result is the first int read, so a reader can test it against TIME_ERROR or
			// NOREWARD_ERROR before looking at the amounts.
			this.result = _os_.unmarshal_int();
			this.gold = _os_.unmarshal_int();
			this.bloodgem = _os_.unmarshal_int();
			this.exp = _os_.unmarshal_int();
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScGetOnlineReward) {
				ScGetOnlineReward _o_ = (ScGetOnlineReward) _o1_;
				if (result != _o_.result) return false;
				if (gold != _o_.gold) return false;
				if (bloodgem != _o_.bloodgem) return false;
				if (exp != _o_.exp) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += result;
			_h_ += gold;
			_h_ += bloodgem;
			_h_ += exp;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(gold).Append(",");
			_sb_.Append(bloodgem).Append(",");
			_sb_.Append(exp).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScGetOnlineReward _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// result is compared first: result 2 against 0 returns 2 before any amount is looked
			// at.
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			_c_ = gold - _o_.gold;
			if (0 != _c_) return _c_;
			_c_ = bloodgem - _o_.bloodgem;
			if (0 != _c_) return _c_;
			_c_ = exp - _o_.exp;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
