/*
 * Pairs a gacha id with a role name and writes the id, then the UTF-16 name, to an OctetsStream.
 * On process it passes both to UserManager.BroadcastGacha. The default constructor, used by the
 * nested Factory, starts rolename as an empty string so the members that call into it have an
 * object to work on.
 */
using System;
using xio;
namespace com
{
	namespace syvanex
	{
		namespace shop
		{
			public class ScGachaBrd : Protocol
			{
				public const int PROTOCOL_TYPE = 1048650;
				public int gachaid;
				public System.String rolename;
				public ScGachaBrd()
				{
					rolename = System.String.Empty;
				}
				public ScGachaBrd(int _gachaid_, System.String _rolename_)
				{
					gachaid = _gachaid_;
					rolename = _rolename_;
				}
				protected override void process()
				{
					UserManager.BroadcastGacha(this.gachaid, this.rolename);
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
					// The order is id first, then name, which is the reverse of ScExchangeBrd.
					// unmarshal reads them in this same order and encoding.
					_os_.marshal(gachaid);
					_os_.marshal(rolename, "utf-16");
					return _os_;
				}
				
				public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
				{
					gachaid = _os_.unmarshal_int();
					rolename = _os_.unmarshal_String("utf-16");
					return _os_;
				}
				
				
				public override bool Equals(System.Object _o1_)
				{
					if (_o1_ == this) return true;
					if (_o1_ is ScGachaBrd)
					{
						ScGachaBrd _o_ = (ScGachaBrd)_o1_;
						if (gachaid != _o_.gachaid) return false;
						// Both fields must match for equality, and GetHashCode sums the same two
						// fields.
						if (!rolename.Equals(_o_.rolename)) return false;
						return true;
					}
					return false;
				}
				
				public override int GetHashCode()
				{
					int _h_ = 0;
					_h_ += gachaid;
					_h_ += rolename.GetHashCode();
					return _h_;
				}
				
				public override System.String ToString()
				{
					System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
					_sb_.Append("(");
					_sb_.Append(gachaid).Append(",");
					// Only the name's length is printed, so id 9 with name "Kai" shows "(9,T3,)".
					_sb_.Append("T").Append(rolename.Length).Append(",");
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
						return new ScGachaBrd();
					}
				}
				
			}
		}
	}
}
