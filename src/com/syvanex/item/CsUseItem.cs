/*
 * A message carrying a single item id as an int. Its process does nothing, so a received instance
 * has no local effect; marshal writes the id and unmarshal reads it back. Equality, hash, ordering
 * and text all use itemid alone.
 */
using System;
using xio;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;
using com.syvanex.generial;

namespace com.syvanex.item
{
    public class CsUseItem : Protocol
    {
        public CsUseItem()
        {
            {}
        }

        /// <summary>
        /// The id given here is the only value marshal writes.
        /// </summary>
        public CsUseItem( int _itemid_ )
        {
            itemid = _itemid_;
        }

	override protected void process()
        {
        }

	override public int getType()
        {
            return PROTOCOL_TYPE;
        }

        #region ICloneable 成员

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.itemid);
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.itemid = _os_.unmarshal_int();
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is CsUseItem)
            {
                CsUseItem _o_ = (CsUseItem)_o1_;
                if (this.itemid != _o_.itemid) return false;
                return true;
            }
            return false;
        }

	/// <summary>
	/// The hash is the item id itself, for example 42 for item 42.
	/// </summary>
	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.itemid;
            return _h_;
        }

	/// <summary>
	/// Item 42 prints as "(42,)".
	/// </summary>
	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.itemid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
   
        /// <summary>
        /// Returns itemid minus the other's itemid: items 10 and 3 give 7, and a positive result
        /// means this one orders later.
        /// </summary>
        public int CompareTo(CsUseItem _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = this.itemid - _o_.itemid;
            if (0 != _c_) return _c_;
            return _c_;
        }        

        public class Factory : IFactory
        {
            public Factory()
            {
   
            }

	    /// <summary>
	    /// Returns an instance with itemid 0 for unmarshal to fill.
	    /// </summary>
	    public Protocol Create()
            {
                return new CsUseItem();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 983044;

	public int itemid;
    }
}
