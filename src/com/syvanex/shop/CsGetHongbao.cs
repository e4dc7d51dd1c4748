/*
 * Carries one hongbaoid int through an OctetsStream. marshal writes it and unmarshal reads it back
 * at the same single position, so both must change together. Equals, GetHashCode, CompareTo and
 * ToString are all computed from hongbaoid. Factory.Create builds an instance with the id at 0,
 * ready for decoding.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGetHongbao_BEGIN_
public class CsGetHongbao : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048654;

    public int			hongbaoid; //红包id

    public CsGetHongbao()
    {
    }

    public CsGetHongbao( int _hongbaoid_ )
    {
        hongbaoid = _hongbaoid_;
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
        _os_.marshal( hongbaoid );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        // Reads the only int in the body. Any value is accepted, since _validator_ always returns
        // true.
        hongbaoid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGetHongbao _o_ = _o1_ as CsGetHongbao;
        if ( _o_ == null ) return false;
        if( hongbaoid != _o_.hongbaoid ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        // The hash is simply the id. For example, hongbaoid 42 hashes to 42, and equal messages
        // get equal hashes.
        _h_ += hongbaoid;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(hongbaoid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsGetHongbao _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // For example, 7 against 7 gives 0, which means equal; 3 against 8 gives -5, so the first
        // sorts first.
        _c_ = hongbaoid - _o_.hongbaoid;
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
            return new CsGetHongbao();
        }
    }
}
// packet final class
//_CsGetHongbao_END_
// packet end


}
