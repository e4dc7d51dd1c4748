/*
 * Carries a tab, a position and a weapon id for an equip request. marshal writes tab, position,
 * weaponid in that order, and unmarshal reads them in the same order. Equals compares all three
 * fields. GetHashCode sums them. CompareTo orders by tab, then position, then weaponid. Processing
 * an instance does no local work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsEquip : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786435;

    public int tab;
    public int position;
    public int weaponid;

    public CsEquip()
    {
    }

    public CsEquip(
        int _tab_,
        int _position_,
        int _weaponid_
    )
    {
        tab = _tab_;
        position = _position_;
        weaponid = _weaponid_;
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
        // Field order on the wire is tab, position, weaponid and must agree with unmarshal.
        _os_.marshal(tab);
        _os_.marshal(position);
        _os_.marshal(weaponid);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        tab = _os_.unmarshal_int();
        position = _os_.unmarshal_int();
        weaponid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is CsEquip)
        {
            CsEquip _o_ = (CsEquip)_o1_;
            if (tab != _o_.tab) return false;
            if (position != _o_.position) return false;
            if (weaponid != _o_.weaponid) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // Adds the three ints: tab 1, position 3, weaponid 100 hash to 104.
        _h_ += tab;
        _h_ += position;
        _h_ += weaponid;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        _s_.Append(tab).Append(",");
        _s_.Append(position).Append(",");
        // Those same values print as (1,3,100,).
        _s_.Append(weaponid).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsEquip _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Returns the first nonzero difference in tab, position, weaponid order; equal tab and
        // position with weaponids 100 and 90 return 10.
        _c_ = tab - _o_.tab;
        if (0 != _c_) return _c_;
        _c_ = position - _o_.position;
        if (0 != _c_) return _c_;
        _c_ = weaponid - _o_.weaponid;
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
            return new CsEquip();
        }
    }
}
}
