/*
 * Defines a field-less message whose only distinguishing value is its PROTOCOL_TYPE. Encoding and
 * decoding are no-ops that return the same stream they were given. Equality, hash, ordering and
 * text are constant: true, 0, 0 and "()". Factory.Create returns a new instance to be decoded.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGoldenLotteryReset_BEGIN_
public class CsGoldenLotteryReset : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048641;


    public CsGoldenLotteryReset()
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
        // The body is empty; the stream is returned untouched.
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGoldenLotteryReset _o_ = _o1_ as CsGoldenLotteryReset;
        if ( _o_ == null ) return false;
        // Any non-null instance of this type counts as equal, since there is no data to compare.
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

    public int CompareTo(CsGoldenLotteryReset _o_) 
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
            return new CsGoldenLotteryReset();
        }
    }
}
// packet final class
//_CsGoldenLotteryReset_END_
// packet end


}
