/*
 * Carries one integer, exchangeid, which is written to and read from an OctetsStream and, when
 * process runs, passed to ActivityManager.DoExchange. marshal and unmarshal must keep the same
 * field order, and the nested Factory supplies a blank instance for unmarshal to fill.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScExchange : Protocol
			{
				/// <summary>
				/// getType returns this constant for every instance of the class.
				/// </summary>
				public const int PROTOCOL_TYPE = 1048609;
				public int exchangeid;
				public ScExchange()
				{
					
				}
				public ScExchange(int _exchangeid_)
				{
					exchangeid = _exchangeid_;
				}
				/// <summary>
				/// Hands the decoded id straight to ActivityManager with no checks, since
				/// _validator_ accepts any value.
				/// </summary>
				protected override void process()
				{
					ActivityManager.DoExchange(exchangeid);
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
					_os_.marshal(exchangeid);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					exchangeid = _os_.unmarshal_int();
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScExchange)
					{
						ScExchange _o_ = (ScExchange)_o1_;
						if (exchangeid != _o_.exchangeid) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += exchangeid;
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					// An exchangeid of 5 prints as "(5,)", with the trailing comma as part of the
					// format.
					_sb_.Append(exchangeid).Append(",");
					_sb_.Append(")");
					return _sb_.ToString();
				}
				
				public int CompareTo(ScExchange _o_)
				{
					// The same reference short-circuits to 0. Otherwise the result is exchangeid
					// minus the other's, so 3 against 8 gives -5.
					if (_o_ == this) return 0;
					int _c_ = 0;
					_c_ = exchangeid - _o_.exchangeid;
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
						return new ScExchange();
					}
				}
				
			}
		}
	}
}
