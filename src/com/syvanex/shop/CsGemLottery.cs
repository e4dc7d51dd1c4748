/*
 * Transports one int, multiple, through an OctetsStream, with three named constants declared
 * beside it. marshal writes the field and unmarshal reads it back in the same place. Comparison,
 * hashing and printing depend only on multiple. Factory.Create returns an instance whose field is
 * 0 until it is decoded.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGemLottery_BEGIN_
public class CsGemLottery : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048585;

    public int			multiple; //对应客户端菜单
	
	/// <summary>
	/// These are named values 0, 1 and 2. Nothing in this class tests multiple against them, and
	/// _validator_ accepts anything, so any int is sent as is.
	/// </summary>
	public const int TYPE_NORMAL    = 0;
	public const int TYPE_SILVER    = 1;
	public const int TYPE_GOLD      = 2;

    public CsGemLottery()
    {
    }

    public CsGemLottery( int _multiple_ )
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
        CsGemLottery _o_ = _o1_ as CsGemLottery;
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

    public int CompareTo(CsGemLottery _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Orders by subtraction. For example, TYPE_GOLD against TYPE_NORMAL gives 2 - 0 = 2, so
        // the first sorts after.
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
            return new CsGemLottery();
        }
    }
}
// packet final class
//_CsGemLottery_END_
// packet end


}
