/*
 * Pairs a role id with a user Property record, and processing passes the decoded message to
 * FriendManager.Response. marshal writes the int and then the Property, and unmarshal reads them
 * back in that order into the Property made by the parameterless constructor. The two methods must
 * stay aligned.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class AddedBlackList : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917513;
public int roleid;
public global::com.syvanex.user.Property info;
/// <summary>
/// Creates info up front because unmarshal fills an existing Property instead of allocating one.
/// </summary>
public AddedBlackList()
{
info = new global::com.syvanex.user.Property();
}
public AddedBlackList(int _roleid_ , global::com.syvanex.user.Property _info_ )
{
roleid = _roleid_;
info = _info_;
}
protected override void process()
{ FriendManager.Response(this); }
public override int getType()
{
return PROTOCOL_TYPE;
}
/// <summary>
/// Valid only when the nested Property passes its own check.
/// </summary>
public bool _validator_()
{
if (!info._validator_()) return false;
return true;}
public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
{
_os_.marshal(this.roleid);
_os_.marshal(this.info);
return _os_;
}
public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
{
this.roleid = _os_.unmarshal_int();
this.info.unmarshal(_os_);
return _os_;
}
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is AddedBlackList)
{
AddedBlackList _o_ = (AddedBlackList)_o1_;
if (roleid != _o_.roleid) return false;
if (!info.Equals(_o_.info)) return false;
return true;
}
return false;
}
/// <summary>
/// Sums the role id with the Property's hash.
/// </summary>
public override int GetHashCode()
{
int _h_=0;
_h_ += this.roleid;
_h_ += this.info.GetHashCode();
return _h_;
}
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(this.roleid).Append(",");
_sb_.Append(this.info).Append(",");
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
return new global::com.syvanex.friend.AddedBlackList();
}
}
}
}
