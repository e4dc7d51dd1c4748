/*
 * Defines a message with no fields, identified only by its PROTOCOL_TYPE. marshal and unmarshal
 * touch nothing and hand back the stream they received. Every instance is equal to every other,
 * hashes to 0, compares as 0 and prints as "()". Factory.Create returns a new empty instance.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGetBigGemGachaInfo_BEGIN_
public class CsGetBigGemGachaInfo : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048657;

    public CsGetBigGemGachaInfo()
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

    public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ )
    {
        // Nothing is written, so the encoded body is empty. The stream is returned so that calls
        // can be chained.
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGetBigGemGachaInfo _o_ = _o1_ as CsGetBigGemGachaInfo;
        if ( _o_ == null ) return false;
        // With no fields, any two instances of this type are equal, which matches the constant
        // hash of 0 and CompareTo returning 0.
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsGetBigGemGachaInfo _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        return _c_;
    }

    public class Factory : com.syvanex.io.IFactory
    {
        public Factory()
        {
        }
        public xio.Protocol Create()
        {
            return new CsGetBigGemGachaInfo();
        }
    }
}
// packet final class
//_CsGetBigGemGachaInfo_END_
// packet end


}
