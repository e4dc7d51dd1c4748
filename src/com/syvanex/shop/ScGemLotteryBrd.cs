/*
 * Wraps one LotteryHistoryInfo, sends it through an OctetsStream as a Marshal object and, on
 * process, passes it to ActivityManager.GemLotteryBrd. Validation, equality, hashing and printing
 * all defer to the wrapped object. The nested Factory's blank instance already holds an empty one
 * for unmarshal to fill.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScGemLotteryBrd : Protocol
			{
				public const int PROTOCOL_TYPE = 1048604;
				public LotteryHistoryInfo info;
				public ScGemLotteryBrd()
				{
					// Must be allocated here because unmarshal fills this object rather than
					// replacing it.
					info = new LotteryHistoryInfo();
				}
				public ScGemLotteryBrd(LotteryHistoryInfo _info_)
				{
					info = _info_;
				}
				protected override void process()
				{
					ActivityManager.GemLotteryBrd(this.info);
				}
				
				public override int getType()
				{
					return PROTOCOL_TYPE;
				}
				
				public bool _validator_()
				{
					// Fails exactly when the nested info fails its own check.
					if (!info._validator_()) return false;
					return true;
				}
				
				public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
				{
					_os_.marshal((com.syvanex.io.Marshal)info);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					info.unmarshal(_os_);
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScGemLotteryBrd)
					{
						ScGemLotteryBrd _o_ = (ScGemLotteryBrd)_o1_;
						if (!info.Equals(_o_.info)) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += info.GetHashCode();
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					// The output is the nested object's ToString in parentheses, followed by a
					// trailing comma.
					_sb_.Append(info).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public class Factory : com.syvanex.io.IFactory
				{
					public Factory()
					{
					}
					
					public Protocol Create()
					{
						return new ScGemLotteryBrd();
					}
				}
				
			}
		}
	}
}
