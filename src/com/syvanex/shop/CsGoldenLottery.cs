/*
 * Defines a message with no payload, set apart only by its PROTOCOL_TYPE. marshal and unmarshal
 * return the stream without reading or writing anything. All instances are equal, hash to 0,
 * compare as 0 and print as "()". Factory.Create hands out a new empty instance.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGoldenLottery_BEGIN_
public class CsGoldenLottery : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048639;


    public CsGoldenLottery()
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
        // Nothing is written; the stream is returned so that calls can be chained.
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGoldenLottery _o_ = _o1_ as CsGoldenLottery;
        if ( _o_ == null ) return false;
        // Any non-null instance of this type is equal, since there are no fields to compare.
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

    public int CompareTo(CsGoldenLottery _o_) 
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
            return new CsGoldenLottery();
        }
    }
}
// packet final class
//_CsGoldenLottery_END_
// packet end


}
