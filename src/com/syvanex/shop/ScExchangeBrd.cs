/*
 * Pairs a role name with an exchange id and serialises both to an OctetsStream, the name first in
 * UTF-16. On process it forwards them to ActivityManager.ExchangeBrd. The nested Factory builds an
 * empty instance for unmarshal to fill, and its rolename starts as an empty string rather than
 * null.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScExchangeBrd : Protocol
			{
				public const int PROTOCOL_TYPE = 1048610;
				public System.String rolename;
				public int exchangeid;
				public ScExchangeBrd()
				{
					// Starting from an empty string means Equals, GetHashCode and ToString, which
					// all call members of rolename, have an object to work on in a default-built
					// instance.
					rolename = System.String.Empty;
				}
				public ScExchangeBrd(System.String _rolename_, int _exchangeid_)
				{
					rolename = _rolename_;
					exchangeid = _exchangeid_;
				}
				protected override void process()
				{
					ActivityManager.ExchangeBrd(this.rolename, this.exchangeid);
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
					// The name goes first and the id second. unmarshal reads them in the same
					// order with the same encoding, so the two methods must change together.
					_os_.marshal(rolename, "utf-16");
					_os_.marshal(exchangeid);
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					rolename = _os_.unmarshal_String("utf-16");
					exchangeid = _os_.unmarshal_int();
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScExchangeBrd)
					{
						ScExchangeBrd _o_ = (ScExchangeBrd)_o1_;
						if (!rolename.Equals(_o_.rolename)) return false;
						if (exchangeid != _o_.exchangeid) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					// Sums the string hash and the id, which agrees with Equals since it compares
					// both fields.
					_h_ += rolename.GetHashCode();
					_h_ += exchangeid;
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					// Only the name's length is logged, so "Ann" with id 4 prints "(T3,4,)".
					_sb_.Append("T").Append(rolename.Length).Append(",");
					_sb_.Append(exchangeid).Append(",");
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
						return new ScExchangeBrd();
					}
				}
				
			}
		}
	}
}
