/*
 * Carries a target role id as a one-int message, and its process does nothing on arrival. marshal
 * and unmarshal move the same single int, and the nested Factory supplies empty instances for
 * decoding.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class CsPraise : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917517;
public int targetid;
/// <summary>
/// Leaves targetid at 0 until unmarshal or the caller sets it.
/// </summary>
public CsPraise()
{

}
public CsPraise(int _targetid_ )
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
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is CsPraise)
{
CsPraise _o_ = (CsPraise)_o1_;
if (targetid != _o_.targetid) return false;
return true;
}
return false;
}
/// <summary>
/// The hash is just the target id, so messages that Equals treats as equal also hash alike.
/// </summary>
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
/// Returns the signed difference of target ids: 10 against 12 gives -2.
/// </summary>
public int CompareTo(CsPraise _o_)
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
return new global::com.syvanex.friend.CsPraise();
}
}
}
}
