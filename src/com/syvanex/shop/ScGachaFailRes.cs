/*
 * Carries one reason code, marshalled as a single int, and on process hands the whole message to
 * ActivityManager.Response. Three named codes are declared alongside it, and the nested Factory
 * provides a blank instance for unmarshal.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScGachaFailRes : Protocol
			{
				public const int PROTOCOL_TYPE = 1048648;
				/// <summary>
				/// These are the reason values declared for this message. The field below is a
				/// plain int, so other values still decode and pass _validator_.
				/// </summary>
				public const int ERR_CD = 1;
				public const int ERR_NO_HONOR = 2;
				public const int ERR_NO_GEM = 3;
				/// <summary>
				/// Stays 0, which matches none of the codes above, until the constructor or
				/// unmarshal sets it.
				/// </summary>
				public int reason;
				public ScGachaFailRes()
				{
					
				}
				public ScGachaFailRes(int _reason_)
				{
					reason = _reason_;
				}
				protected override void process()
				{
					// Passes this object rather than just reason, so the receiver can read reason
					// from it.
					ActivityManager.Response(this);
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
					_os_.marshal(reason);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					reason = _os_.unmarshal_int();
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScGachaFailRes)
					{
						ScGachaFailRes _o_ = (ScGachaFailRes)_o1_;
						if (reason != _o_.reason) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += reason;
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					_sb_.Append(reason).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public int CompareTo(ScGachaFailRes _o_)
				{
					if (_o_ == this) return 0;
					int _c_ = 0;
					// Orders by code; for example, ERR_NO_GEM against ERR_CD gives 3 - 1 = 2.
					_c_ = reason - _o_.reason;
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
						return new ScGachaFailRes();
					}
				}
				
			}
		}
	}
}
