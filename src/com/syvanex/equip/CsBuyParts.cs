/*
 * Carries a single gunid in an equip request. The int is the only value marshal writes and
 * unmarshal reads. Equals, GetHashCode, ToString and CompareTo all work on gunid alone. Processing
 * an instance does no local work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsBuyParts : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786457;

    /// <summary>
    /// Defaults to 0 until set by the constructor or by unmarshal.
    /// </summary>
    public int gunid;

    public CsBuyParts()
    {
    }

    public CsBuyParts(
        int _gunid_
    )
    {
        gunid = _gunid_;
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
        _os_.marshal(gunid);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        gunid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is CsBuyParts)
        {
            CsBuyParts _o_ = (CsBuyParts)_o1_;
            if (gunid != _o_.gunid) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // The hash is gunid itself, e.g. 5 hashes to 5.
        _h_ += gunid;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        // gunid 5 prints as (5,).
        _s_.Append(gunid).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsBuyParts _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Returns gunid minus the other's gunid: 5 against 5 gives 0, so the two are equal in
        // order as they are under Equals.
        _c_ = gunid - _o_.gunid;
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
            return new CsBuyParts();
        }
    }
}
}
