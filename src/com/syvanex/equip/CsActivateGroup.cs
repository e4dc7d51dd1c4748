/*
 * Carries a group id for an equip-side request. marshal and unmarshal move the one int groupid.
 * Equals, GetHashCode, ToString and CompareTo all work on groupid alone. Processing an instance
 * does no local work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsActivateGroup : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786451;

    /// <summary>
    /// Stays 0 when the parameterless constructor or the Factory creates the instance, until
    /// unmarshal sets it.
    /// </summary>
    public int groupid;

    public CsActivateGroup()
    {
    }

    public CsActivateGroup(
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
        if (_o1_ is CsActivateGroup)
        {
            CsActivateGroup _o_ = (CsActivateGroup)_o1_;
            if (groupid != _o_.groupid) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // The hash is just groupid, so groupid 7 hashes to 7.
        _h_ += groupid;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        // Prints groupid with a trailing comma, so 7 shows as (7,).
        _s_.Append(groupid).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsActivateGroup _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // The difference gives the sign of the order: groupid 7 against 4 returns 3, meaning this
        // one sorts after.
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
            return new CsActivateGroup();
        }
    }
}
}
