/*
 * Carries a keep-alive signal that has no fields. Marshalling writes and reads nothing. When
 * processed, the message is passed to UserManager.KeepAlive. Every KeepAlive equals every other,
 * hashes to 0 and compares as 0.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.common
{
public class KeepAlive : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 2031617;

    public KeepAlive()
    {
    }

    protected override void process()
    {
        UserManager.KeepAlive(this);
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
        // With no fields to compare, any KeepAlive counts as equal.
        if (_o1_ is KeepAlive)
            return true;

        return false;
    }

    public override int GetHashCode()
    {
        // A constant 0 matches Equals treating all instances as equal.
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

    public int CompareTo(KeepAlive _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // No fields exist, so every comparison yields 0.
        return _c_;
    }

    public class Factory : IFactory
    {
        public Factory()
        {
        }

        public Protocol Create()
        {
            return new KeepAlive();
        }
    }
}
}
