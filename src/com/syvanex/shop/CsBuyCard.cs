/*
 * Carries a single card id as a network message. marshal writes cardid as one int, and unmarshal
 * reads it back from the same position, so the two methods must stay in step. Factory.Create
 * builds a blank message whose cardid is 0 until unmarshal fills it. getType reports the fixed
 * PROTOCOL_TYPE for every instance.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsBuyCard_BEGIN_
public class CsBuyCard : xio.Protocol
{
    /// <summary>
    /// Returned unchanged by getType; every instance of this class reports this same code.
    /// </summary>
    public  const int PROTOCOL_TYPE = 1048593;

    public int			cardid; //要购买的卡片的ID。

    public CsBuyCard()
    {
    }

    public CsBuyCard( int _cardid_ )
    {
        cardid = _cardid_;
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
        _os_.marshal( cardid );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        cardid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsBuyCard _o_ = _o1_ as CsBuyCard;
        if ( _o_ == null ) return false;
        if( cardid != _o_.cardid ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        _h_ += cardid;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(cardid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsBuyCard _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Orders by the difference of the two ids. For example, cardid 5 against 3 gives 2, so
        // this message sorts after the other, and equal ids give 0.
        _c_ = cardid - _o_.cardid;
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
            return new CsBuyCard();
        }
    }
}
// packet final class
//_CsBuyCard_END_
// packet end


}
