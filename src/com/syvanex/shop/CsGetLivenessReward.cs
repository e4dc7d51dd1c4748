/*
 * Defines a message that carries no data, so only its PROTOCOL_TYPE sets it apart. marshal and
 * unmarshal leave the stream untouched and return it. Every pair of instances is equal, with a
 * hash of 0, a comparison of 0 and the text "()". Factory.Create yields a fresh empty instance.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGetLivenessReward_BEGIN_
public class CsGetLivenessReward : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048600;

    public CsGetLivenessReward()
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
        // The body is empty; the stream comes back unchanged for chaining.
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGetLivenessReward _o_ = _o1_ as CsGetLivenessReward;
        if ( _o_ == null ) return false;
        // No fields are compared, so any instance of this type equals any other.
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

    public int CompareTo(CsGetLivenessReward _o_) 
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
            return new CsGetLivenessReward();
        }
    }
}
// packet final class
//_CsGetLivenessReward_END_
// packet end


}
