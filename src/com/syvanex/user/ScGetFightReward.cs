/*
 * Carries a fight reward as a network message of four ints, fighttype, gold, bloodgem and gem,
 * written by marshal and read by unmarshal in that order. The nested Factory gives a zeroed
 * instance to fill, and process passes the result to UserManager.Response. Equals, GetHashCode,
 * ToString and CompareTo all walk the same four fields in the same order.
 */
using System;
using System.Text;

using com.syvanex.io;

namespace com.syvanex.user {
	public class ScGetFightReward : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114139;

		public int fighttype;
		public int gold;	//奖励的金币数
		public int bloodgem;	//奖励的血魔石数
		public int gem;

		public ScGetFightReward()
		{
		}

		public ScGetFightReward(int _fighttype_,int _gold_,int _bloodgem_,int _gem_) {
			fighttype = _fighttype_;
			gold = _gold_;
			bloodgem = _bloodgem_;
			gem = _gem_;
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
				return new ScGetFightReward();
			}
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(fighttype);
			_os_.marshal(gold);
			_os_.marshal(bloodgem);
			_os_.marshal(gem);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.fighttype = _os_.unmarshal_int();
			this.gold = _os_.unmarshal_int();
			this.bloodgem = _os_.unmarshal_int();
			this.gem = _os_.unmarshal_int();
		return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScGetFightReward) {
				ScGetFightReward _o_ = (ScGetFightReward) _o1_;
				if (fighttype != _o_.fighttype) return false;
				if (gold != _o_.gold) return false;
				if (bloodgem != _o_.bloodgem) return false;
				if (gem != _o_.gem) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// Plain sum of the fields, so gold 10 with bloodgem 0 and gold 0 with bloodgem 10
			// share a hash; Equals still tells them apart.
			_h_ += fighttype;
			_h_ += gold;
			_h_ += bloodgem;
			_h_ += gem;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(fighttype).Append(",");
			_sb_.Append(gold).Append(",");
			_sb_.Append(bloodgem).Append(",");
			_sb_.Append(gem).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScGetFightReward _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering is by fighttype first, then gold, bloodgem and gem; the first nonzero
			// difference decides, so fighttype 2 against 1 returns 1 whatever the other fields
			// hold.
			_c_ = fighttype - _o_.fighttype;
			if (0 != _c_) return _c_;
			_c_ = gold - _o_.gold;
			if (0 != _c_) return _c_;
			_c_ = bloodgem - _o_.bloodgem;
			if (0 != _c_) return _c_;
			_c_ = gem - _o_.gem;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
