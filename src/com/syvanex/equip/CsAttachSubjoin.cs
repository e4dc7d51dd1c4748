/*
 * Carries three ints for an equip request: pos, actor and subjoinid. marshal writes them in the
 * order pos, actor, subjoinid, and unmarshal reads them back in the same order. Equals and
 * GetHashCode use all three fields. CompareTo orders instances by pos, then actor, then subjoinid.
 * Processing an instance does no local work.
 */
using System.Text;

using com.syvanex.io;
using xio;

namespace com.syvanex.equip
{
public class CsAttachSubjoin : global::xio.Protocol
{
    public const int PROTOCOL_TYPE = 786483;

    public int pos;
    public int actor;
    public int subjoinid;

    public CsAttachSubjoin()
    {
    }

    public CsAttachSubjoin(
        int _pos_,
        int _actor_,
        int _subjoinid_
    )
    {
        pos = _pos_;
        actor = _actor_;
        subjoinid = _subjoinid_;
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
        // Wire order is pos, actor, subjoinid and must match unmarshal exactly.
        _os_.marshal(pos);
        _os_.marshal(actor);
        _os_.marshal(subjoinid);
        return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_)
    {
        pos = _os_.unmarshal_int();
        actor = _os_.unmarshal_int();
        subjoinid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
    {
        if (_o1_ == this)
            return true;
        if (_o1_ is CsAttachSubjoin)
        {
            CsAttachSubjoin _o_ = (CsAttachSubjoin)_o1_;
            if (pos != _o_.pos) return false;
            if (actor != _o_.actor) return false;
            if (subjoinid != _o_.subjoinid) return false;
            return true;
        }

        return false;
    }

    public override int GetHashCode()
    {
        int _h_ = 0;
        // Plain sum of the three ints: pos 1, actor 2, subjoinid 3 hashes to 6, as does any
        // permutation of those values.
        _h_ += pos;
        _h_ += actor;
        _h_ += subjoinid;
        return _h_;
    }

    public override string ToString()
    {
        StringBuilder _s_ = new StringBuilder();
        _s_.Append("(");
        // Output for pos 1, actor 2, subjoinid 3 is (1,2,3,).
        _s_.Append(pos).Append(",");
        _s_.Append(actor).Append(",");
        _s_.Append(subjoinid).Append(",");
        _s_.Append(")");
        return _s_.ToString();
    }

    public int CompareTo(CsAttachSubjoin _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Compares field by field and returns the first nonzero difference; with pos equal at 1,
        // actor 2 against 5 returns -3 and subjoinid is never looked at.
        _c_ = pos - _o_.pos;
        if (0 != _c_) return _c_;
        _c_ = actor - _o_.actor;
        if (0 != _c_) return _c_;
        _c_ = subjoinid - _o_.subjoinid;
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
            return new CsAttachSubjoin();
        }
    }
}
}
