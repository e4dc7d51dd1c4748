/*
 * Carries a role id together with a user Property record, and process ignores it on receipt.
 * marshal writes the id and then the Property. unmarshal reads them in that order into the
 * Property allocated by the parameterless constructor.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class ScFriendInfo : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917515;
public int roleid;
public global::com.syvanex.user.Property property;
public ScFriendInfo()
{
property = new global::com.syvanex.user.Property();
}
/// <summary>
/// Stores the given Property reference as is. Validation, equality, hashing and decoding all call
/// methods on it, so a null property makes them throw.
/// </summary>
public ScFriendInfo(int _roleid_ , global::com.syvanex.user.Property _property_ )
{
roleid = _roleid_;
property = _property_;
}
protected override void process()
{ return ; }
public override int getType()
{
return PROTOCOL_TYPE;
}
public bool _validator_()
{
if (!property._validator_()) return false;
return true;}
public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
{
_os_.marshal(this.roleid);
_os_.marshal(this.property);
return _os_;
}
/// <summary>
/// Unlike the int field, property is decoded in place, so it must already exist.
/// </summary>
public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
{
this.roleid = _os_.unmarshal_int();
this.property.unmarshal(_os_);
return _os_;
}
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScFriendInfo)
{
ScFriendInfo _o_ = (ScFriendInfo)_o1_;
if (roleid != _o_.roleid) return false;
if (!property.Equals(_o_.property)) return false;
return true;
}
return false;
}
/// <summary>
/// Returns the sum of roleid and the Property hash, so equal messages hash alike.
/// </summary>
public override int GetHashCode()
{
int _h_=0;
_h_ += this.roleid;
_h_ += this.property.GetHashCode();
return _h_;
}
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(this.roleid).Append(",");
_sb_.Append(this.property).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}
public class Factory : global::com.syvanex.io.IFactory
{
public Factory()
{

}
public global::xio.Protocol Create()
{
return new global::com.syvanex.friend.ScFriendInfo();
}
}
}
}
