/*
 * Carries a kill notice as five ints: killed role, killer, weapon, kill type and combo count. When
 * processed, it forwards all five to ClientManager.Kill. If the killed role also equals the local
 * user id, it sends an analytics event as well. marshal and unmarshal share one fixed field order,
 * and Factory supplies the blank instance that unmarshal fills.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScKill : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441916;
        public const Int32 SHOOT_NORMAL = 1;
        public const Int32 SHOOT_HEAD = 2;

        public
        Int32 roleid;
        public
        Int32 killerid;
        public
        Int32 weaponid;
        public
        Int32 killtype;
        public
        Int32 combokill;

        public
        ScKill()
        {
        }

        public
        ScKill(Int32 _roleid_, Int32 _killerid_, Int32 _weaponid_, Int32 _killtype_, Int32 _combokill_)
        {
            roleid = _roleid_;
            killerid = _killerid_;
            weaponid = _weaponid_;
            killtype = _killtype_;
            combokill = _combokill_;
        }

        /// <summary>
        /// The game-side handler runs first for every kill, and the analytics branch below does not
        /// affect it.
        /// </summary>
        protected override void process()
        {
            ClientManager.Kill(roleid, killerid, weaponid, killtype, combokill);

            // Only the local player's own deaths are reported, so kills between other roles send
            // no event.
            if (this.roleid == UserManager.GetUserId())
            {
                string eventName = "killed";
                Dictionary<string, object> eventData = new Dictionary<string, object>();

                // Values are stored as strings, e.g. weaponid 7 becomes "7", so the event payload
                // holds text rather than numbers.
                eventData.Add("weaponid", this.weaponid.ToString());
                eventData.Add("killtype", this.killtype.ToString());
                eventData.Add("combokill", this.combokill.ToString());
                TalkingDataGA.OnEvent(eventName, eventData);
            }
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
        /// The wire order roleid, killerid, weaponid, killtype, combokill must match unmarshal and
        /// the peer. Reordering or adding a field on one side only shifts every later value.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(roleid);
            _os_.marshal(killerid);
            _os_.marshal(weaponid);
            _os_.marshal(killtype);
            _os_.marshal(combokill);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            killerid = _os_.unmarshal_int();
            weaponid = _os_.unmarshal_int();
            killtype = _os_.unmarshal_int();
            combokill = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScKill)
            {
                ScKill _o_ = (ScKill)_o1_;
                if (roleid != _o_.roleid) return false;
                if (killerid != _o_.killerid) return false;
                if (weaponid != _o_.weaponid) return false;
                if (killtype != _o_.killtype) return false;
                if (combokill != _o_.combokill) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums the fields, and in C#'s default unchecked context a large sum wraps instead of
        /// throwing. Equal messages give equal sums, which Equals needs.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 _h_ = 0;
            _h_ += roleid;
            _h_ += killerid;
            _h_ += weaponid;
            _h_ += killtype;
            _h_ += combokill;
            return _h_;
        }

        /// <summary>
        /// A comma follows every value, including the last, e.g. (3,9,2,1,0,).
        /// </summary>
        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(killerid).Append(",");
            _sb_.Append(weaponid).Append(",");
            _sb_.Append(killtype).Append(",");
            _sb_.Append(combokill).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Compares field by field in wire order and returns the first nonzero difference; e.g.
        /// roleid 5 against 3 yields 2 without looking further.
        /// </summary>
        public Int32 CompareTo(ScKill _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            _c_ = killerid - _o_.killerid;
            if (0 != _c_) return _c_;
            _c_ = weaponid - _o_.weaponid;
            if (0 != _c_) return _c_;
            _c_ = killtype - _o_.killtype;
            if (0 != _c_) return _c_;
            _c_ = combokill - _o_.combokill;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScKill();
            }
        }
    }
}
