/*
 * Wraps one lotterytype int in a message read from and written to an OctetsStream. marshal and
 * unmarshal handle that one field at the same position, and each returns the stream it was passed.
 * Equality, hash, ordering and text form are all based on lotterytype. Factory.Create makes a
 * blank instance for unmarshal to fill.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGemLotteryInfo_BEGIN_
public class CsGemLotteryInfo : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048588;

    public int			lotterytype; //对应客户端菜单

    /// <summary>
    /// Leaves lotterytype at 0. Factory.Create uses this constructor before unmarshal sets the real
    /// value.
    /// </summary>
    public CsGemLotteryInfo()
    {
    }

    public CsGemLotteryInfo( int _lotterytype_ )
    {
        lotterytype = _lotterytype_;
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
        _os_.marshal( lotterytype );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        lotterytype = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGemLotteryInfo _o_ = _o1_ as CsGemLotteryInfo;
        if ( _o_ == null ) return false;
        if( lotterytype != _o_.lotterytype ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        // The hash equals lotterytype itself, so an instance with value 3 hashes to 3.
        _h_ += lotterytype;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(lotterytype).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsGemLotteryInfo _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // For example, lotterytype 4 against 1 gives 3, so this message sorts after; a zero result
        // means the two are equal.
        _c_ = lotterytype - _o_.lotterytype;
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
            return new CsGemLotteryInfo();
        }
    }
}
// packet final class
//_CsGemLotteryInfo_END_
// packet end


}
