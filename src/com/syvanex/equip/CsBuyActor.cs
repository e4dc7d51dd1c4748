/*
 * Carries a single int id in an equip request. marshal and unmarshal move only id. Equals,
 * GetHashCode, ToString and CompareTo all depend on id alone. Processing an instance does no local
 * work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsBuyActor : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786445;

    /// <summary>
    /// Remains 0 on an instance from the parameterless constructor until unmarshal reads it.
    /// </summary>
    public int id;

    public CsBuyActor()
    {
    }

    public CsBuyActor(
        int _id_
    )
    {
        id = _id_;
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
        _os_.marshal(id);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        id = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is CsBuyActor)
        {
            CsBuyActor _o_ = (CsBuyActor)_o1_;
            if (id != _o_.id) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // The hash equals id, so id 12 hashes to 12.
        _h_ += id;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        // id 12 prints as (12,).
        _s_.Append(id).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsBuyActor _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // The sign of the difference orders by id: 12 against 20 returns -8, so this one sorts
        // first.
        _c_ = id - _o_.id;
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
            return new CsBuyActor();
        }
    }
}
}
