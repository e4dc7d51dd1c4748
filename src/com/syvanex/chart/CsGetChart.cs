/*
 * Carries a chart type and a page index as a network message, and process is empty. marshal writes
 * the two ints in that order and unmarshal must read them in the same order, so reordering either
 * side shifts every field after it.
 */
#pragma warning disable 1591, 0108
#region Designer generated code

using com.syvanex.io;

namespace com.syvanex.chart {
public class CsGetChart : xio.Protocol {
public const int PROTOCOL_TYPE = 2752513;
/// <summary>
/// Named chart kinds; nothing in this class checks that charttype holds one of them, and any int is
/// marshalled as is.
/// </summary>
public const int TYPE_RANK = 1;
public const int TYPE_KILL = 2;
public const int TYPE_MEDAL = 3;
public const int TYPE_RESEARCH = 4;
public const int TYPE_POINT = 5;
public const int TYPE_MATCH = 6;
public int charttype;
public int pageindex;

public CsGetChart()
{
}

public CsGetChart(int _charttype_, int _pageindex_)
{
charttype = _charttype_;
pageindex = _pageindex_;
}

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
_os_.marshal(pageindex);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
charttype = _os_.unmarshal_int();
pageindex = _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is CsGetChart) {
CsGetChart _o_ = (CsGetChart)_o1_;
if (charttype != _o_.charttype) return false;
if (pageindex != _o_.pageindex) return false;
return true;
}
return false;
}

/// <summary>
/// Sums the fields, e.g. charttype 2 with pageindex 3 gives 5, which (3,2) also gives; Equals still
/// tells the two apart.
/// </summary>
public override int GetHashCode()
{
int _h_ = 0;
_h_ += charttype;
_h_ += pageindex;
return _h_;
}

/// <summary>
/// Each value is followed by a comma, e.g. (2,3,).
/// </summary>
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(charttype).Append(",");
_sb_.Append(pageindex).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// Orders by charttype first and compares pageindex only when the chart types are equal, e.g. (2,7)
/// against (2,3) gives 4.
/// </summary>
public int CompareTo(CsGetChart _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = charttype - _o_.charttype;
if (0 != _c_) return _c_;
_c_ = pageindex - _o_.pageindex;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() {}
public xio.Protocol Create() { return new CsGetChart(); }
}
}
}

#endregion
