/*
 * Carries a group id for an equip request. marshal and unmarshal move the one int groupid. Equals,
 * GetHashCode, ToString and CompareTo depend on groupid alone. Processing an instance does no
 * local work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsFreshmanResearch : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786464;

    /// <summary>
    /// Holds 0 on a Factory-made instance until unmarshal reads the value.
    /// </summary>
    public int groupid;

    public CsFreshmanResearch()
    {
    }

    public CsFreshmanResearch(
        int _groupid_
    )
    {
        groupid = _groupid_;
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
        _os_.marshal(groupid);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        groupid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is CsFreshmanResearch)
        {
            CsFreshmanResearch _o_ = (CsFreshmanResearch)_o1_;
            if (groupid != _o_.groupid) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // The hash is the groupid value, so 3 hashes to 3.
        _h_ += groupid;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        // groupid 3 prints as (3,).
        _s_.Append(groupid).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsFreshmanResearch _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // The sign gives the order: groupid 3 against 9 returns -6, so this instance sorts first.
        _c_ = groupid - _o_.groupid;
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
            return new CsFreshmanResearch();
        }
    }
}
}
