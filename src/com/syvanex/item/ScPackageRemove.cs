/*
 * A message carrying a linked list of int entries; when process runs on a received instance, it
 * passes the whole message to DepotManager.Response. On the wire the entry count comes first as a
 * compact uint32, followed by each int in list order.
 */
using System;
using xio;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.item
{
    public class ScPackageRemove : Protocol
    {
        /// <summary>
        /// The list must exist before unmarshal, which only appends to it.
        /// </summary>
        public ScPackageRemove()
        {
            itemlist = new LinkedList< int >();
        }

        /// <summary>
        /// Keeps the caller's list reference rather than copying it.
        /// </summary>
        public ScPackageRemove( LinkedList< int > _itemlist_ )
        {
            itemlist = _itemlist_;
        }

	override protected void process()
        {
            DepotManager.Response(this);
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
            // For a list 7, 9 the stream holds count 2, then 7, then 9. Unmarshal reads them back
            // in that order with AddLast, so the sequence is kept.
            _os_.compact_uint32(this.itemlist.Count);
            foreach (int _v_ in this.itemlist)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _v_;
                _v_ = _os_.unmarshal_int();
                this.itemlist.AddLast(_v_);
            }
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is ScPackageRemove)
            {
                ScPackageRemove _o_ = (ScPackageRemove)_o1_;
                // LinkedList does not override Equals, so this compares the two list references.
                if (!this.itemlist.Equals(_o_.itemlist)) return false;
                return true;
            }
            return false;
        }

	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.itemlist.GetHashCode();
            return _h_;
        }

	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Appends the list's type name rather than its entries.
            _sb_.Append(this.itemlist).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }    

        public class Factory : IFactory
        {
            public Factory()
            {
            }

	    public Protocol Create()
            {
                return new ScPackageRemove();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 983042;

	public LinkedList< int > itemlist;
    }
}
