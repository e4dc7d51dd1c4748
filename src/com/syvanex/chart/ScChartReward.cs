/*
 * Carries six ints for a chart reward (chart type, position, gold, bloodgem, gem and item id) as a
 * network message. marshal and unmarshal walk the fields in the same fixed order, so adding or
 * moving a field must change both methods and the peer's layout alike. When processed, the message
 * is handed to UserManager.Response.
 */
#pragma warning disable 1591, 0108
#region Designer generated code

using com.syvanex.io;

namespace com.syvanex.chart {
public class ScChartReward : xio.Protocol {
public const int PROTOCOL_TYPE = 2752519;
public int charttype;
public int position;
public int gold;
public int bloodgem;
public int gem;
public int itemid;

public ScChartReward()
{
}

public ScChartReward(int _charttype_, int _position_, int _gold_, int _bloodgem_, int _gem_, int _itemid_)
{
charttype = _charttype_;
position = _position_;
gold = _gold_;
bloodgem = _bloodgem_;
gem = _gem_;
itemid = _itemid_;
}

/// <summary>
/// Passes the whole decoded message on; this class keeps no state of its own between messages.
/// </summary>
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
return true;
}

/// <summary>
/// Writes the six ints in declaration order; unmarshal below reads them back in exactly this order.
/// </summary>
public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(charttype);
_os_.marshal(position);
_os_.marshal(gold);
_os_.marshal(bloodgem);
_os_.marshal(gem);
_os_.marshal(itemid);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
charttype = _os_.unmarshal_int();
position = _os_.unmarshal_int();
gold = _os_.unmarshal_int();
bloodgem = _os_.unmarshal_int();
gem = _os_.unmarshal_int();
itemid = _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScChartReward) {
ScChartReward _o_ = (ScChartReward)_o1_;
if (charttype != _o_.charttype) return false;
if (position != _o_.position) return false;
if (gold != _o_.gold) return false;
if (bloodgem != _o_.bloodgem) return false;
if (gem != _o_.gem) return false;
if (itemid != _o_.itemid) return false;
return true;
}
return false;
}

/// <summary>
/// Plain sum of all six fields, so equal messages always hash alike.
/// </summary>
public override int GetHashCode()
{
int _h_ = 0;
_h_ += charttype;
_h_ += position;
_h_ += gold;
_h_ += bloodgem;
_h_ += gem;
_h_ += itemid;
return _h_;
}

/// <summary>
/// Each value is followed by a comma, so an all-zero message prints as (0,0,0,0,0,0,).
/// </summary>
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(charttype).Append(",");
_sb_.Append(position).Append(",");
_sb_.Append(gold).Append(",");
_sb_.Append(bloodgem).Append(",");
_sb_.Append(gem).Append(",");
_sb_.Append(itemid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// Compares field by field in wire order and returns the first nonzero difference, e.g. equal
/// charttype with position 4 against 1 gives 3.
/// </summary>
public int CompareTo(ScChartReward _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = charttype - _o_.charttype;
if (0 != _c_) return _c_;
_c_ = position - _o_.position;
if (0 != _c_) return _c_;
_c_ = gold - _o_.gold;
if (0 != _c_) return _c_;
_c_ = bloodgem - _o_.bloodgem;
if (0 != _c_) return _c_;
_c_ = gem - _o_.gem;
if (0 != _c_) return _c_;
_c_ = itemid - _o_.itemid;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() {}
public xio.Protocol Create() { return new ScChartReward(); }
}
}
}

#endregion
