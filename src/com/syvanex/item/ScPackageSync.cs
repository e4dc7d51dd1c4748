/*
 * A message carrying an int sync type and a linked list of Item records; when process runs on a
 * received instance, it passes the whole message to DepotManager.Response. On the wire the sync
 * type comes first, then the item count as a compact uint32, then each Item marshalled by its own
 * code. Validation passes only when every Item in the list passes its own _validator_.
 */
using System;
using xio;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.item
{
    public class ScPackageSync : Protocol
    {
        public ScPackageSync()
        {
            itemlist = new LinkedList< Item >();
        }

        public ScPackageSync( int _synctype_ , LinkedList< Item > _itemlist_ )
        {
            synctype = _synctype_;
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

        /// <summary>
        /// Stops at the first Item that fails; an empty list passes.
        /// </summary>
        public bool _validator_()
        {
            foreach (Item _v_ in this.itemlist)
            {
                if (! _v_._validator_ ()) return false;
            }
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.synctype);
            _os_.compact_uint32(this.itemlist.Count);
            foreach (Item _v_ in this.itemlist)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.synctype = _os_.unmarshal_int();
            // Each entry gets a fresh Item, filled in place by its own unmarshal and appended, so
            // list order matches stream order.
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                Item _v_;
                _v_ = new Item();
                _v_.unmarshal(_os_);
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
            else if (_o1_ is ScPackageSync)
            {
                ScPackageSync _o_ = (ScPackageSync)_o1_;
                if (this.synctype != _o_.synctype) return false;
                // This compares list references, not the Items inside.
                if (!this.itemlist.Equals(_o_.itemlist)) return false;
                return true;
            }
            return false;
        }

	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.synctype;
            _h_ += this.itemlist.GetHashCode();
            return _h_;
        }

	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.synctype).Append(",");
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
                // The list made by the default constructor is what unmarshal appends to.
                return new ScPackageSync();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 983041;

        /// <summary>
        /// Named codes 1 to 3, declared beside synctype; nothing in this class checks synctype
        /// against them.
        /// </summary>
        public const int SYNC_ADD = 1;
        public const int SYNC_MODIFY = 2;
        public const int SYNC_ALL = 3;

	public int synctype;
	public LinkedList< Item > itemlist;
    }
}
