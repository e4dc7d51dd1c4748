/*
 * Carries one int, cashgemall, through an OctetsStream. On process it stores the value in the
 * static RechargeData.cashgemall rather than calling a manager. The nested Factory creates the
 * blank instance that unmarshal fills.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScGemCashSync : Protocol
			{
				public const int PROTOCOL_TYPE = 1048613;
				public int cashgemall;
				public ScGemCashSync()
				{
					
				}
				public ScGemCashSync(int _cashgemall_)
				{
					cashgemall = _cashgemall_;
				}
				protected override void process()
				{
					// Overwrites any earlier value outright, so the last message processed wins;
					// the number is not checked.
					RechargeData.cashgemall = this.cashgemall;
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
					_os_.marshal(cashgemall);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					cashgemall = _os_.unmarshal_int();
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScGemCashSync)
					{
						ScGemCashSync _o_ = (ScGemCashSync)_o1_;
						if (cashgemall != _o_.cashgemall) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += cashgemall;
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					// A value of 120 prints as "(120,)".
					_sb_.Append(cashgemall).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public int CompareTo(ScGemCashSync _o_)
				{
					if (_o_ == this) return 0;
					int _c_ = 0;
					// Orders by the difference of the two values; for example, 50 against 20 gives
					// 30.
					_c_ = cashgemall - _o_.cashgemall;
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
						return new ScGemCashSync();
					}
				}
				
			}
		}
	}
}
