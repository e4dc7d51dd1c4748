/*
 * Carries one int, times, from an OctetsStream to LimitData.SynFirstWin, which process calls with
 * the decoded value. The wire form is a single int, and the nested Factory provides the blank
 * instance to decode into.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScFirstWinReward : Protocol
			{
				public const int PROTOCOL_TYPE = 1048611;
				public int times;
				public ScFirstWinReward()
				{
					
				}
				public ScFirstWinReward(int _times_)
				{
					times = _times_;
				}
				/// <summary>
				/// Passes times on unchanged; _validator_ accepts any value, including 0 or a
				/// negative number.
				/// </summary>
				protected override void process()
				{
					LimitData.SynFirstWin(times);
				}
				
				public override int getType()
				{
					return PROTOCOL_TYPE;
				}
				
				public bool _validator_()
				{
					return true;
				}
				
				public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
				{
					_os_.marshal(times);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					times = _os_.unmarshal_int();
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScFirstWinReward)
					{
						ScFirstWinReward _o_ = (ScFirstWinReward)_o1_;
						if (times != _o_.times) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += times;
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					// times = 2 prints as "(2,)".
					_sb_.Append(times).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public int CompareTo(ScFirstWinReward _o_)
				{
					if (_o_ == this) return 0;
					int _c_ = 0;
					// Returns the difference of the two counts, so 1 against 3 gives -2 and equal
					// counts give 0.
					_c_ = times - _o_.times;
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
						return new ScFirstWinReward();
					}
				}
				
			}
		}
	}
}
