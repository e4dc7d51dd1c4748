/*
 * Wraps one presentid int as a message for an OctetsStream. marshal writes the id and unmarshal
 * reads it back in the same place, and each returns the stream. Equals, GetHashCode, CompareTo and
 * ToString depend only on presentid. Factory.Create returns an instance whose id is 0 until it is
 * decoded.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsReceivePresent_BEGIN_
public class CsReceivePresent : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048635;

    /// <summary>
    /// This is the only payload field, sent as one int.
    /// </summary>
    public int			presentid;

    public CsReceivePresent()
    {
    }

    public CsReceivePresent( int _presentid_ )
    {
        presentid = _presentid_;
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
        _os_.marshal( presentid );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        // Reads back the int written by marshal; no check is made on the value.
        presentid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsReceivePresent _o_ = _o1_ as CsReceivePresent;
        if ( _o_ == null ) return false;
        if( presentid != _o_.presentid ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        _h_ += presentid;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        // Prints the id and a trailing comma in parentheses. For example, presentid 30 gives
        // "(30,)".
        _sb_.Append(presentid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsReceivePresent _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // For example, 30 against 12 gives 18, so this message sorts after; equal ids give 0.
        _c_ = presentid - _o_.presentid;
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
            return new CsReceivePresent();
        }
    }
}
// packet final class
//_CsReceivePresent_END_
// packet end


}
