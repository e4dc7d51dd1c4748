/*
 * Wraps one LotteryInfo and delegates validation, serialisation, equality, hashing, printing and
 * comparison to it. On process it hands the object to ActivityManager.GemLottery. The nested
 * Factory's blank instance already holds a fresh LotteryInfo, which unmarshal fills in place.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScGemLottery : Protocol
			{
				public const int PROTOCOL_TYPE = 1048586;
				public LotteryInfo lottery;
				public ScGemLottery()
				{
					// unmarshal writes into this object rather than creating one, so it has to
					// exist before decoding.
					lottery = new LotteryInfo();
				}
				public ScGemLottery(LotteryInfo _lottery_)
				{
					lottery = _lottery_;
				}
				protected override void process()
				{
					ActivityManager.GemLottery(this.lottery);
				}
				
				public override int getType()
				{
					return PROTOCOL_TYPE;
				}
				
				public bool _validator_()
				{
					// Only the nested object's rules apply; this wrapper adds none of its own.
					if (!lottery._validator_()) return false;
					return true;
				}
				
				public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
				{
					// The cast selects the OctetsStream overload that takes a Marshal, so the
					// stream handles the lottery as a Marshal object.
					_os_.marshal((com.syvanex.io.Marshal)lottery);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					// Decodes into the existing lottery object in place, then returns the same
					// stream.
					lottery.unmarshal(_os_);
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScGemLottery)
					{
						ScGemLottery _o_ = (ScGemLottery)_o1_;
						if (!lottery.Equals(_o_.lottery)) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += lottery.GetHashCode();
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					_sb_.Append(lottery).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public int CompareTo(ScGemLottery _o_)
				{
					if (_o_ == this) return 0;
					int _c_ = 0;
					// The order is whatever LotteryInfo.CompareTo returns.
					_c_ = lottery.CompareTo(_o_.lottery);
					if (0 != _c_) return _c_;
					return _c_;
				}
				
				public class Factory : com.syvanex.io.IFactory
				{
					public Factory()
					{
					}
					
					public Protocol Create()
					{
						return new ScGemLottery();
					}
				}
				
			}
		}
	}
}
