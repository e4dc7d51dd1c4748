/*
 * Sends a role id in a single-int message that process leaves unhandled on receipt. The wire form
 * is that int alone, written by marshal and read back by unmarshal. Factory returns an empty
 * instance for the decoder.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class CsRequestDetailInfo : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917511;
public int roleid;
public CsRequestDetailInfo()
{

}
public CsRequestDetailInfo(int _roleid_ )
{
roleid = _roleid_;
}
protected override void process()
{ return ; }
public override int getType()
{
return PROTOCOL_TYPE;
}
public bool _validator_()
{ return true;}
public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
{
// Nothing comes before or after the id, so decoding must read exactly one int.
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
if (_o1_ is CsRequestDetailInfo)
{
CsRequestDetailInfo _o_ = (CsRequestDetailInfo)_o1_;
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
/// <summary>
/// Renders as the id followed by a trailing comma; for example, roleid 15 gives "(15,)".
/// </summary>
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(this.roleid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}
/// <summary>
/// Comparing an instance with itself returns 0 before any subtraction is done.
/// </summary>
public int CompareTo(CsRequestDetailInfo _o_)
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
return new global::com.syvanex.friend.CsRequestDetailInfo();
}
}
}
}
