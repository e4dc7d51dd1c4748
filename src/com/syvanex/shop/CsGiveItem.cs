/*
 * Carries three ints, presenttype, itemid and roleid, through an OctetsStream. marshal writes them
 * in that order and unmarshal reads them in the same order, so adding, removing or reordering a
 * field must change both methods together. Equals needs all three fields to match. CompareTo
 * orders by presenttype first, then itemid, then roleid. Factory.Create gives a blank instance
 * with every field at 0.
 */
using System;
using System.Text;


namespace com.syvanex.shop
{
// packet begin
//_CsGiveItem_BEGIN_
public class CsGiveItem : xio.Protocol
{
    public  const int PROTOCOL_TYPE = 1048631;

    public int			presenttype; //赠送对象类型，这里类型包括物品或角色
    public int			itemid;      //赠送物品的物品id
    /// <summary>
    /// This field is written third and read third by marshal and unmarshal.
    /// </summary>
    public int			roleid;

	/// <summary>
	/// These are named values 0 to 3. Nothing in this class checks presenttype against them, so any
	/// int is marshalled unchanged.
	/// </summary>
	public const int TYPE_ITEM    = 0;
	public const int TYPE_ROLE    = 1;
	public const int TYPE_ANYITEM = 2;
	public const int TYPE_GIFT    = 3;

    public CsGiveItem()
    {
    }

    public CsGiveItem( int _presenttype_, int _itemid_, int _roleid_ )
    {
        presenttype = _presenttype_;
        itemid = _itemid_;
        roleid = _roleid_;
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
        // Field order here defines the wire layout; unmarshal reads the fields back in exactly
        // this sequence.
        _os_.marshal( presenttype );
        _os_.marshal( itemid );
        _os_.marshal( roleid );
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ )
    {
        presenttype = _os_.unmarshal_int();
        itemid = _os_.unmarshal_int();
        roleid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals( System.Object _o1_ )
    {
        if ( _o1_ == this ) return true;
        CsGiveItem _o_ = _o1_ as CsGiveItem;
        if ( _o_ == null ) return false;
        if( presenttype != _o_.presenttype ) return false;
        if( itemid != _o_.itemid ) return false;
        if( roleid != _o_.roleid ) return false;
        return true;
    }

    public override int GetHashCode() 
    {
        int _h_ = 0;
        // The hash is the sum of all three fields, so (0,5,9) and (1,4,9) both hash to 14. Equal
        // messages still always share a hash.
        _h_ += presenttype;
        _h_ += itemid;
        _h_ += roleid;
        return _h_;
    }

    public override string ToString()
    {
        System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
        _sb_.Append("(");
        _sb_.Append(presenttype).Append(",");
        _sb_.Append(itemid).Append(",");
        _sb_.Append(roleid).Append(",");
        _sb_.Append(")");
        return _sb_.ToString();
    }

    public int CompareTo(CsGiveItem _o_) 
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
        // Compares fields from first to last and stops at the first difference. For example,
        // (1,2,3) against (1,5,0) gives 0 and then 2 - 5 = -3.
        _c_ = presenttype - _o_.presenttype;
        if (0 != _c_) return _c_;
        _c_ = itemid - _o_.itemid;
        if (0 != _c_) return _c_;
        _c_ = roleid - _o_.roleid;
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
            return new CsGiveItem();
        }
    }
}
// packet final class
//_CsGiveItem_END_
// packet end


}
