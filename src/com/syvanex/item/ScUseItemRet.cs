/*
 * A message pairing an item id with a return code, both ints, written and read in that order. Its
 * process does nothing, so receiving one has no local effect here. Equality, hashing, ordering and
 * text all use the two fields, item id first.
 */
using System;
using xio;
using System.Text;
using UnityEngine;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.item
{
    public class ScUseItemRet : Protocol
    {
        public ScUseItemRet()
        {
            {}
        }

        /// <summary>
        /// Arguments follow the wire order: itemid, then retcode.
        /// </summary>
        public ScUseItemRet( int _itemid_ , int _retcode_ )
        {
            itemid = _itemid_;
            retcode = _retcode_;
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

        /// <summary>
        /// Unmarshal reads the two ints back in this same order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.itemid);
            _os_.marshal(this.retcode);
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.itemid = _os_.unmarshal_int();
            this.retcode = _os_.unmarshal_int();
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is ScUseItemRet)
            {
                ScUseItemRet _o_ = (ScUseItemRet)_o1_;
                if (this.itemid != _o_.itemid) return false;
                if (this.retcode != _o_.retcode) return false;
                return true;
            }
            return false;
        }

	/// <summary>
	/// Summing lets pairs collide: item 3 with code 1 and item 1 with code 3 both hash to 4.
	/// </summary>
	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.itemid;
            _h_ += this.retcode;
            return _h_;
        }

	/// <summary>
	/// Item 3 with code 1 prints as "(3,1,)".
	/// </summary>
	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.itemid).Append(",");
            _sb_.Append(this.retcode).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
   
        /// <summary>
        /// Orders by itemid first and uses retcode only to break ties: (3,1) against (3,4) gives
        /// -3.
        /// </summary>
        public int CompareTo(ScUseItemRet _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = this.itemid - _o_.itemid;
            if (0 != _c_) return _c_;
            _c_ = this.retcode - _o_.retcode;
            if (0 != _c_) return _c_;
            return _c_;
        }        

        public class Factory : IFactory
        {
            public Factory()
            {
   
            }

	    /// <summary>
	    /// Returns zero fields for unmarshal to fill.
	    /// </summary>
	    public Protocol Create()
            {
                return new ScUseItemRet();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 983045;

	public int itemid;
	public int retcode;
    }
}
