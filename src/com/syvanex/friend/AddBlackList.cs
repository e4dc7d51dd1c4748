/*
 * Carries one role id as a protocol message, and processing it hands the message to
 * FriendManager.AddBlackList. The id is the whole wire body: marshal writes it as a single int and
 * unmarshal reads it back the same way. The nested Factory yields empty instances for unmarshal to
 * fill.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class AddBlackList : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917512;
public int roleid;
public AddBlackList()
{

}
public AddBlackList(int _roleid_ )
{
roleid = _roleid_;
}
protected override void process()
{ FriendManager.AddBlackList(this); }
public override int getType()
{
return PROTOCOL_TYPE;
}
/// <summary>
/// Accepts every value, since there is no nested record to check.
/// </summary>
public bool _validator_()
{ return true;}
public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
{
_os_.marshal(this.roleid);
return _os_;
}
public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
{
this.roleid = _os_.unmarshal_int();
return _os_;
}
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is AddBlackList)
{
AddBlackList _o_ = (AddBlackList)_o1_;
if (roleid != _o_.roleid) return false;
return true;
}
return false;
}
public override int GetHashCode()
{
int _h_=0;
_h_ += this.roleid;
return _h_;
}
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(this.roleid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}
/// <summary>
/// Orders by the difference of role ids: 7 against 3 gives 4, and equal ids give 0.
/// </summary>
public int CompareTo(AddBlackList _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = roleid - _o_.roleid;
if (0 != _c_) return _c_;
return _c_;
}
public class Factory : global::com.syvanex.io.IFactory
{
public Factory()
{

}
public global::xio.Protocol Create()
{
return new global::com.syvanex.friend.AddBlackList();
}
}
}
}
