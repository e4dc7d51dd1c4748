/*
 * Holds the target role id of a message whose process body is empty, so its arrival causes no
 * local action. One int makes up both the encoded body and every comparison. Factory hands out
 * blank instances for unmarshal to fill.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class CsRequestRefused : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917508;
public int targetid;
public CsRequestRefused()
{

}
/// <summary>
/// Fills the only field in one step, so the message is ready for marshal.
/// </summary>
public CsRequestRefused(int _targetid_ )
{
targetid = _targetid_;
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
_os_.marshal(this.targetid);
return _os_;
}
public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
{
this.targetid = _os_.unmarshal_int();
return _os_;
}
/// <summary>
/// Any object that is not a CsRequestRefused, null included, compares unequal.
/// </summary>
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is CsRequestRefused)
{
CsRequestRefused _o_ = (CsRequestRefused)_o1_;
if (targetid != _o_.targetid) return false;
return true;
}
return false;
}
public override int GetHashCode()
{
int _h_=0;
_h_ += this.targetid;
return _h_;
}
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(this.targetid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}
/// <summary>
/// The result is negative when this target id is smaller: 2 against 8 gives -6.
/// </summary>
public int CompareTo(CsRequestRefused _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = targetid - _o_.targetid;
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
return new global::com.syvanex.friend.CsRequestRefused();
}
}
}
}
