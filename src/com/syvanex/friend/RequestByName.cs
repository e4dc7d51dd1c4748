/*
 * Carries a name string as a message encoded as UTF-16 text, and process takes no action on it.
 * The parameterless constructor starts name as an empty string rather than null, and marshal and
 * unmarshal must use the same encoding label.
 */
using com.syvanex.io;

namespace com.syvanex.friend
{
public class RequestByName : global::xio.Protocol
{
public const int PROTOCOL_TYPE = 917516;
public string name;
public RequestByName()
{
name = string.Empty;
}
/// <summary>
/// name must not be null, because Equals, GetHashCode and ToString all dereference it.
/// </summary>
public RequestByName(string _name_ )
{
name = _name_;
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
_os_.marshal(this.name , "utf-16");
return _os_;
}
public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
{
this.name = _os_.unmarshal_String("utf-16");
return _os_;
}
public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is RequestByName)
{
RequestByName _o_ = (RequestByName)_o1_;
if (!name.Equals(_o_.name)) return false;
return true;
}
return false;
}
public override int GetHashCode()
{
int _h_=0;
_h_ += this.name.GetHashCode();
return _h_;
}
/// <summary>
/// Prints only the name's length after a T, leaving the text itself out; for example, a
/// five-character name gives "(T5,)".
/// </summary>
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append("T").Append(name.Length).Append(",");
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
return new global::com.syvanex.friend.RequestByName();
}
}
}
}
