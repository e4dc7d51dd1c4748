/*
 * Packs nine int fields into one message. Marshal writes them in declaration order and unmarshal
 * reads them back in the same sequence, so adding or reordering a field means changing both
 * together. Equals checks all nine, GetHashCode sums them, and CompareTo orders field by field in
 * that same sequence.
 */
using System;
using com.syvanex.io;
using xio;

namespace com.syvanex.user {
	public class CsRobotLevelResult: xio.Protocol {
		public const int PROTOCOL_TYPE = 1114125;

		public int passed;
		public int score;
		public int level;
		public int kill;
		public int headshot;
		public int death;
		public int battletime;
		public int gem;
		public int side;

		/// <summary>
		/// All nine fields default to zero until unmarshal fills them.
		/// </summary>
		public CsRobotLevelResult() {
		}

		/// <summary>
		/// Arguments follow the same order as the wire layout.
		/// </summary>
		public CsRobotLevelResult(int _passed_, int _score_, int _level_, int _kill_, int _headshot_, int _death_, int _battletime_, int _gem_, int _side_) {
			passed = _passed_;
			score = _score_;
			level = _level_;
			kill = _kill_;
			headshot = _headshot_;
			death = _death_;
			battletime = _battletime_;
			gem = _gem_;
			side = _side_;
		}

		protected override void process() {
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(passed);
			_os_.marshal(score);
			_os_.marshal(level);
			_os_.marshal(kill);
			_os_.marshal(headshot);
			_os_.marshal(death);
			_os_.marshal(battletime);
			_os_.marshal(gem);
			_os_.marshal(side);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			// Each read consumes one int; the order must match marshal exactly, since the stream
			// carries no field names.
			passed=_os_.unmarshal_int();
			score=_os_.unmarshal_int();
			level=_os_.unmarshal_int();
			kill=_os_.unmarshal_int();
			headshot=_os_.unmarshal_int();
			death=_os_.unmarshal_int();
			battletime=_os_.unmarshal_int();
			gem=_os_.unmarshal_int();
			side=_os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_) {
			if (_o1_ == this) return true;
			else if(_o1_ is CsRobotLevelResult) {
				CsRobotLevelResult _o_ = (CsRobotLevelResult)_o1_;
				if (passed != _o_.passed) return false;
				if (score != _o_.score) return false;
				if (level != _o_.level) return false;
				if (kill != _o_.kill) return false;
				if (headshot != _o_.headshot) return false;
				if (death != _o_.death) return false;
				if (battletime != _o_.battletime) return false;
				if (gem != _o_.gem) return false;
				if (side != _o_.side) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int __h = 0;
			// Plain sum of the fields, so instances differing only by swapped values, such as kill
			// 3 and death 1 versus kill 1 and death 3, share a hash while Equals still tells them
			// apart.
			__h += passed;
			__h += score;
			__h += level;
			__h += kill;
			__h += headshot;
			__h += death;
			__h += battletime;
			__h += gem;
			__h += side;
			return __h;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Fields appear in declaration order, each followed by a comma.
			_sb_.Append(passed).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(level).Append(",");
			_sb_.Append(kill).Append(",");
			_sb_.Append(headshot).Append(",");
			_sb_.Append(death).Append(",");
			_sb_.Append(battletime).Append(",");
			_sb_.Append(gem).Append(",");
			_sb_.Append(side).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Lexicographic order: the first field with a nonzero difference decides. For example,
		/// equal passed and score but level 4 versus 2 returns 2 without looking further.
		/// </summary>
		public int CompareTo(CsRobotLevelResult _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = passed - _o_.passed;
			if (0 != _c_) return _c_;
			_c_ = score - _o_.score;
			if (0 != _c_) return _c_;
			_c_ = level - _o_.level;
			if (0 != _c_) return _c_;
			_c_ = kill - _o_.kill;
			if (0 != _c_) return _c_;
			_c_ = headshot - _o_.headshot;
			if (0 != _c_) return _c_;
			_c_ = death - _o_.death;
			if (0 != _c_) return _c_;
			_c_ = battletime - _o_.battletime;
			if (0 != _c_) return _c_;
			_c_ = gem - _o_.gem;
			if (0 != _c_) return _c_;
			_c_ = side - _o_.side;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory: IFactory {
			public Factory() {
			}

			public xio.Protocol Create() {
				return new CsRobotLevelResult();
			}
		}
	}
}
