/*
 * Wraps one gift id in a message that can be written to and read from an OctetsStream. The id is
 * the only payload, encoded as one int by marshal and decoded by unmarshal. Equality, hashing,
 * ordering and the printed form all depend on giftid alone. Factory.Create returns an empty
 * instance for unmarshal to populate.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsBuyGift_BEGIN_
public class CsBuyGift : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048590;

    public int			giftid; //商品ID。

    public CsBuyGift()
    {
    }

    public CsBuyGift( int _giftid_ )
    {
        giftid = _giftid_;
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
        _os_.marshal( giftid );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        // Reads the single int that marshal wrote. No range check is made, so 0 or a negative id
        // is accepted as is.
        giftid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsBuyGift _o_ = _o1_ as CsBuyGift;
        if ( _o_ == null ) return false;
        if( giftid != _o_.giftid ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        // The hash is the gift id itself, so two messages that Equals treats as equal always share
        // a hash.
        _h_ += giftid;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(giftid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsBuyGift _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        _c_ = giftid - _o_.giftid;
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
            return new CsBuyGift();
        }
    }
}
// packet final class
//_CsBuyGift_END_
// packet end


}
