/*
 * Sends an exchange id as a one-field message. marshal appends exchangeid to the stream as an int,
 * and unmarshal reads it back in the same order. Equality, the hash, the ordering and ToString are
 * all derived from that id. Factory.Create yields an empty message whose id stays 0 until
 * unmarshal runs.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsExchange_BEGIN_
public class CsExchange : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048608;

    public int			exchangeid; //兑换物品ID。

    public CsExchange()
    {
    }

    public CsExchange( int _exchangeid_ )
    {
        exchangeid = _exchangeid_;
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

    public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ )
    {
        _os_.marshal( exchangeid );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        exchangeid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        // The same reference is equal at once. A null or any other type fails the as cast and
        // gives false. Otherwise only exchangeid decides.
        if ( _o1_ == this ) return true;
        CsExchange _o_ = _o1_ as CsExchange;
        if ( _o_ == null ) return false;
        if( exchangeid != _o_.exchangeid ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        _h_ += exchangeid;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(exchangeid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsExchange _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // The sign of the difference gives the order. For example, exchangeid 2 against 9 gives
        // -7, so this message sorts first.
        _c_ = exchangeid - _o_.exchangeid;
        if (0 != _c_) return _c_;
        return _c_;
    }

    public class Factory : com.syvanex.io.IFactory
    {
        public Factory()
        {
        }
        public xio.Protocol Create()
        {
            return new CsExchange();
        }
    }
}
// packet final class
//_CsExchange_END_
// packet end


}
