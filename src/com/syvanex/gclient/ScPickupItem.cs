/*
 * Carries a role id and a drop id and, when processed inside a live level, passes both to
 * ClientManager.PickupItem. The two ints travel role first, and Factory supplies the blank
 * instance that unmarshal fills.
 */
using System;
using UnityEngine;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScPickupItem : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441938;

        public
        Int32 roleid;
        public
        Int32 dropid;

        public
        ScPickupItem()
        {
        }

        public
        ScPickupItem(Int32 _roleid_, Int32 _dropid_)
        {
            roleid = _roleid_;
            dropid = _dropid_;
        }

        protected override void process()
        {
            // The call is skipped when there is no level or the level is disposed, so a pickup
            // arriving after the level is torn down does nothing and is not retried.
            if (Level.Instance != null && !Level.Instance.disposed)
                ClientManager.PickupItem(this.roleid, this.dropid);
        }

        public override Int32 getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// roleid is written before dropid, and unmarshal reads in the same order; swapping one
        /// side alone would exchange the two ids.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(roleid);
            _os_.marshal(dropid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            dropid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScPickupItem)
            {
                ScPickupItem _o_ = (ScPickupItem)_o1_;
                if (roleid != _o_.roleid) return false;
                if (dropid != _o_.dropid) return false;
                return true;
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            // The ids are summed, e.g. role 3 with drop 8 hashes to 11, as does role 8 with drop
            // 3.
            Int32 _h_ = 0;
            _h_ += roleid;
            _h_ += dropid;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(dropid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public Int32 CompareTo(ScPickupItem _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            // Role id ranks first and drop id breaks ties, e.g. (3,8) against (3,5) gives 3.
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            _c_ = dropid - _o_.dropid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScPickupItem();
            }
        }
    }
}
