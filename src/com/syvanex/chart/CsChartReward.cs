/*
 * Carries a single chart-type integer as a network message. marshal writes it and unmarshal reads
 * it back, and process does nothing when the message is handled.
 */
#pragma warning disable 1591, 0108
#region Designer generated code

using com.syvanex.io;

namespace com.syvanex.chart {
public class CsChartReward : xio.Protocol {
public const int PROTOCOL_TYPE = 2752518;
public int charttype;

public CsChartReward()
{
}

public CsChartReward(int _charttype_)
{
charttype = _charttype_;
}

/// <summary>
/// Empty, so handling an instance of this message has no local effect here.
/// </summary>
protected override void process()
{
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(charttype);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
charttype = _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is CsChartReward) {
CsChartReward _o_ = (CsChartReward)_o1_;
if (charttype != _o_.charttype) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += charttype;
return _h_;
}

public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(charttype).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// Returns the difference of the charttype values, e.g. 3 against 5 gives -2, so a negative result
/// means this instance sorts first.
/// </summary>
public int CompareTo(CsChartReward _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = charttype - _o_.charttype;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() {}
/// <summary>
/// Returns a blank instance with charttype 0; its value comes only from a later unmarshal or direct
/// assignment.
/// </summary>
public xio.Protocol Create() { return new CsChartReward(); }
}
}
}

#endregion
