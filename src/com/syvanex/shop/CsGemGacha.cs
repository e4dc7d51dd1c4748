/*
 * Carries one int, multiple, inside a message that travels through an OctetsStream. The field is
 * written by marshal and read by unmarshal at the same single position. Equals, GetHashCode,
 * CompareTo and ToString all work from multiple alone. Factory.Create provides a blank instance
 * with multiple at 0 for decoding.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGemGacha_BEGIN_
public class CsGemGacha : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048647;

    public int			multiple; //对应前端不同的招募类型

    public CsGemGacha()
    {
    }

    public CsGemGacha( int _multiple_ )
    {
        multiple = _multiple_;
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
        // This is the only field in the body; unmarshal must read it back with unmarshal_int, or
        // the next data in the stream is misread.
        _os_.marshal( multiple );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        multiple = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGemGacha _o_ = _o1_ as CsGemGacha;
        if ( _o_ == null ) return false;
        if( multiple != _o_.multiple ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        _h_ += multiple;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(multiple).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsGemGacha _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // For example, multiple 1 against 10 gives -9, so the smaller value sorts first; equal
        // values give 0.
        _c_ = multiple - _o_.multiple;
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
            return new CsGemGacha();
        }
    }
}
// packet final class
//_CsGemGacha_END_
// packet end


}
