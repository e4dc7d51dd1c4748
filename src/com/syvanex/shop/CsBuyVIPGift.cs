/*
 * Holds one VIP gift id for transport over an OctetsStream. marshal and unmarshal move exactly one
 * int in the same place, and both return the stream they were given so calls can be chained.
 * Factory.Create supplies a blank message, with giftid at 0, to be filled by unmarshal. The object
 * overrides compare and print using that one field.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsBuyVIPGift_BEGIN_
public class CsBuyVIPGift : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048643;

    public int			giftid;//VIP礼包id

    public CsBuyVIPGift()
    {
    }

    public CsBuyVIPGift( int _giftid_ )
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

    /// <summary>
    /// Accepts every value; no check is made on giftid here.
    /// </summary>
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
        giftid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsBuyVIPGift _o_ = _o1_ as CsBuyVIPGift;
        if ( _o_ == null ) return false;
        if( giftid != _o_.giftid ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        _h_ += giftid;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        // Prints the id followed by a comma inside parentheses. For example, giftid 12 gives
        // "(12,)".
        _sb_.Append("(");
        _sb_.Append(giftid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsBuyVIPGift _o_) 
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
            return new CsBuyVIPGift();
        }
    }
}
// packet final class
//_CsBuyVIPGift_END_
// packet end


}
