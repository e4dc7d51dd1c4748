/*
 * Moves one int, remaintime, through an OctetsStream and on process hands it to
 * ActivityManager.FreeGem. The nested Factory builds an instance with remaintime 0 for unmarshal
 * to overwrite.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScFreeGemGachaTime : Protocol
			{
				public const int PROTOCOL_TYPE = 1048652;
				/// <summary>
				/// No unit is fixed here; the value is passed on exactly as decoded.
				/// </summary>
				public int remaintime;
				public ScFreeGemGachaTime()
				{
					
				}
				public ScFreeGemGachaTime(int _remaintime_)
				{
					remaintime = _remaintime_;
				}
				protected override void process()
				{
					// No range check happens before the call, because _validator_ always returns
					// true.
					ActivityManager.FreeGem(remaintime);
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
					_os_.marshal(remaintime);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					remaintime = _os_.unmarshal_int();
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScFreeGemGachaTime)
					{
						ScFreeGemGachaTime _o_ = (ScFreeGemGachaTime)_o1_;
						if (remaintime != _o_.remaintime) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					// The hash is the value itself, so equal remaintime values give equal hashes,
					// which matches Equals.
					_h_ += remaintime;
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					_sb_.Append(remaintime).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public int CompareTo(ScFreeGemGachaTime _o_)
				{
					if (_o_ == this) return 0;
					int _c_ = 0;
					// Sorting with this comparison puts smaller remaintime first; for example, 30
					// against 60 returns -30.
					_c_ = remaintime - _o_.remaintime;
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
						return new ScFreeGemGachaTime();
					}
				}
				
			}
		}
	}
}
