/*
 * Carries an equip request with no fields. marshal and unmarshal leave the stream untouched, so
 * only the message type carries meaning. All instances are equal, hash to 0 and compare as 0.
 * Processing an instance does no local work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsCreateNewEquipTab : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786448;

    public CsCreateNewEquipTab()
    {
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
        // There are no fields, so nothing is written and the stream comes back unchanged.
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        // Any instance of this type matches, because there is no field that could differ.
        if (_o1_ is CsCreateNewEquipTab)
            return true;

        return false;
    }

    public override int GetHashCode()
    {
        // A constant hash agrees with Equals treating all instances as equal.
        int _h_ = 0;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsCreateNewEquipTab _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Always 0, since there is nothing to order by.
        return _c_;
    }

    public class Factory : IFactory
    {
        public Factory()
        {
        }

        public Protocol Create()
        {
            return new CsCreateNewEquipTab();
        }
    }
}
}
