/*
 * Carries a tab and a position for an equip request. marshal writes tab then position, and
 * unmarshal reads them in the same order. Equals checks both fields. GetHashCode adds them
 * together. CompareTo orders by tab first, then by position. Processing an instance does no local
 * work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsDeEquip : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786436;

    public int tab;
    public int position;

    public CsDeEquip()
    {
    }

    public CsDeEquip(
        int _tab_,
        int _position_
    )
    {
        tab = _tab_;
        position = _position_;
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
        // tab must be written before position to match the read order in unmarshal.
        _os_.marshal(tab);
        _os_.marshal(position);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        tab = _os_.unmarshal_int();
        position = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is CsDeEquip)
        {
            CsDeEquip _o_ = (CsDeEquip)_o1_;
            if (tab != _o_.tab) return false;
            if (position != _o_.position) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // Sum of both fields: tab 1, position 2 and tab 2, position 1 both hash to 3 yet are
        // unequal, which is only a collision.
        _h_ += tab;
        _h_ += position;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        _s_.Append(tab).Append(",");
        // tab 1, position 2 prints as (1,2,).
        _s_.Append(position).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsDeEquip _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // position decides only on a tie: tab 2 against 1 returns 1 without looking at position,
        // while tab 1 against 1 with positions 4 and 6 returns -2.
        _c_ = tab - _o_.tab;
        if (0 != _c_) return _c_;
        _c_ = position - _o_.position;
        if (0 != _c_) return _c_;
        return _c_;
    }

    public class Factory : IFactory
    {
        public Factory()
        {
        }

        public Protocol Create()
        {
            return new CsDeEquip();
        }
    }
}
}
