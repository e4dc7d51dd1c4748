/*
 * Pairs a role id with a FightInfo record, and processing sends the decoded message to
 * FriendManager.Response. Both fields travel in declaration order, int first. unmarshal fills the
 * FightInfo already created by the parameterless constructor, so marshal and unmarshal must change
 * together.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class ScFriendFightInfo : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917525;
public int roleid;
public FightInfo fightinfo;
/// <summary>
/// Creates fightinfo in advance because unmarshal decodes into it rather than replacing it.
/// </summary>
public ScFriendFightInfo()
{
fightinfo = new FightInfo();
}
public ScFriendFightInfo(int _roleid_ , FightInfo _fightinfo_ )
{
roleid = _roleid_;
fightinfo = _fightinfo_;
}
protected override void process()
{ FriendManager.Response(this); }
public override int getType()
{
return PROTOCOL_TYPE;
}
/// <summary>
/// Leaves validity entirely to the nested FightInfo.
/// </summary>
public bool _validator_()
{
if (!fightinfo._validator_()) return false;
return true;}
public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
{
_os_.marshal(this.roleid);
_os_.marshal(this.fightinfo);
return _os_;
}
public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
{
this.roleid = _os_.unmarshal_int();
this.fightinfo.unmarshal(_os_);
return _os_;
}
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScFriendFightInfo)
{
ScFriendFightInfo _o_ = (ScFriendFightInfo)_o1_;
if (roleid != _o_.roleid) return false;
if (!fightinfo.Equals(_o_.fightinfo)) return false;
return true;
}
return false;
}
/// <summary>
/// Adds the role id to the FightInfo hash.
/// </summary>
public override int GetHashCode()
{
int _h_=0;
_h_ += this.roleid;
_h_ += this.fightinfo.GetHashCode();
return _h_;
}
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(this.roleid).Append(",");
_sb_.Append(this.fightinfo).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}
/// <summary>
/// Orders first by the difference of role ids. Only when the ids match, for example when both are
/// 6, does FightInfo.CompareTo decide.
/// </summary>
public int CompareTo(ScFriendFightInfo _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = roleid - _o_.roleid;
if (0 != _c_) return _c_;
_c_ = fightinfo.CompareTo(_o_.fightinfo);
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
return new global::com.syvanex.friend.ScFriendFightInfo();
}
}
}
}
