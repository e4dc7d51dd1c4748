/*
 * Carries five ints (gold, silver and bronze medal counts, a position and a page index) as a
 * network message. marshal and unmarshal use the same field order, which both ends of the
 * connection must share. When processed, the message is handed to UserManager.Response.
 */
#pragma warning disable 1591, 0108
#region Designer generated code

using com.syvanex.io;

namespace com.syvanex.chart {
public class ScMyRoleMedal : xio.Protocol {
public const int PROTOCOL_TYPE = 2752523;
public int goldmedal;
public int silvermedal;
public int bronzemedal;
public int position;
public int pageindex;

public ScMyRoleMedal()
{
}

public ScMyRoleMedal(int _goldmedal_, int _silvermedal_, int _bronzemedal_, int _position_, int _pageindex_)
{
goldmedal = _goldmedal_;
silvermedal = _silvermedal_;
bronzemedal = _bronzemedal_;
position = _position_;
pageindex = _pageindex_;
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
/// Field order here defines the wire layout: gold, silver, bronze, position, pageindex.
/// </summary>
public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(goldmedal);
_os_.marshal(silvermedal);
_os_.marshal(bronzemedal);
_os_.marshal(position);
_os_.marshal(pageindex);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
goldmedal = _os_.unmarshal_int();
silvermedal = _os_.unmarshal_int();
bronzemedal = _os_.unmarshal_int();
position = _os_.unmarshal_int();
pageindex = _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMyRoleMedal) {
ScMyRoleMedal _o_ = (ScMyRoleMedal)_o1_;
if (goldmedal != _o_.goldmedal) return false;
if (silvermedal != _o_.silvermedal) return false;
if (bronzemedal != _o_.bronzemedal) return false;
if (position != _o_.position) return false;
if (pageindex != _o_.pageindex) return false;
return true;
}
return false;
}

/// <summary>
/// Sums the five fields, e.g. medals 1, 2 and 3 with position 4 and page 0 hash to 10.
/// </summary>
public override int GetHashCode()
{
int _h_ = 0;
_h_ += goldmedal;
_h_ += silvermedal;
_h_ += bronzemedal;
_h_ += position;
_h_ += pageindex;
return _h_;
}

/// <summary>
/// Each value is followed by a comma, e.g. (1,2,3,4,0,).
/// </summary>
public override string ToString()
{
System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
_sb_.Append("(");
_sb_.Append(goldmedal).Append(",");
_sb_.Append(silvermedal).Append(",");
_sb_.Append(bronzemedal).Append(",");
_sb_.Append(position).Append(",");
_sb_.Append(pageindex).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// Orders by gold medals first, then silver, bronze, position and page, and the first nonzero
/// difference wins, e.g. gold 5 against 3 gives 2 whatever the other fields hold.
/// </summary>
public int CompareTo(ScMyRoleMedal _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = goldmedal - _o_.goldmedal;
if (0 != _c_) return _c_;
_c_ = silvermedal - _o_.silvermedal;
if (0 != _c_) return _c_;
_c_ = bronzemedal - _o_.bronzemedal;
if (0 != _c_) return _c_;
_c_ = position - _o_.position;
if (0 != _c_) return _c_;
_c_ = pageindex - _o_.pageindex;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() {}
/// <summary>
/// Returns a blank instance with all five fields at 0; its values come from a later unmarshal or
/// direct assignment.
/// </summary>
public xio.Protocol Create() { return new ScMyRoleMedal(); }
}
}
}

#endregion
