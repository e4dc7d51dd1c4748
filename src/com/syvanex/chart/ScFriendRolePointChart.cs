/*
 * Carries a list of RolePointInfo entries as a network message. marshal writes a compact count and
 * then each entry, and unmarshal reads that count and decodes the same number of entries in order.
 * When processed, the message is handed to UserManager.Response.
 */
#pragma warning disable 1591, 0108
#region Designer generated code

using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.chart {
public class ScFriendRolePointChart : xio.Protocol {
public const int PROTOCOL_TYPE = 2752530;
/// <summary>
/// Empty after the default constructor; the second constructor stores the caller's list object
/// itself.
/// </summary>
public LinkedList<RolePointInfo> data;

public ScFriendRolePointChart()
{
data = new LinkedList<RolePointInfo>();
}

public ScFriendRolePointChart(LinkedList<RolePointInfo> _data_)
{
data = _data_;
}

protected override void process()
{
UserManager.Response(this);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
// Returns false at the first entry that fails its own check; an empty list passes.
foreach (RolePointInfo _v_ in data) {
if (!_v_._validator_()) return false;
}
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.compact_uint32(data.Count);
foreach (RolePointInfo _v_ in data) {
// The cast selects the marshal overload for nested objects, so each entry writes its own fields.
_os_.marshal((com.syvanex.io.Marshal)_v_);
}
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
// New entries go to the end of the list, so a Factory-made instance holds them in wire order; a
// count of zero adds none.
for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
RolePointInfo _v_ = new RolePointInfo();
_v_.unmarshal(_os_);
data.AddLast(_v_);
}
return _os_;
}

public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScFriendRolePointChart) {
ScFriendRolePointChart _o_ = (ScFriendRolePointChart)_o1_;
if (!data.Equals(_o_.data)) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += data.GetHashCode();
return _h_;
}

public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(data).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

public class Factory : IFactory {
public Factory() {}
public xio.Protocol Create() { return new ScFriendRolePointChart(); }
}
}
}

#endregion
