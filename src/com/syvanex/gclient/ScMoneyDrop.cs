/*
 * Announces a money drop: an id, an amount, the killer and the killer's side, a timeout and a
 * position. During a live level, process converts pos with BeanConverter.toVector3 and hands
 * everything to ClientManager.MoneyDrop; otherwise the message has no effect. The Vec3 is
 * serialized after the five ints. It is the only part checked by the validator, and Equals,
 * GetHashCode and CompareTo include it.
 */
using System;
using UnityEngine;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScMoneyDrop : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441930;

        public
        Int32 dropid;
        public
        Int32 money;
        public
        Int32 killerid;
        public
        Int32 killerside;
        public
        Int32 timeout;
        public
        Vec3 pos;

        public
        ScMoneyDrop()
        {
            // unmarshal fills pos in place through pos.unmarshal, so the blank instance from
            // Factory must have this Vec3 created before reading.
            pos = new Vec3();
        }

        public
        ScMoneyDrop(Int32 _dropid_, Int32 _money_, Int32 _killerid_, Int32 _killerside_, Int32 _timeout_, Vec3 _pos_)
        {
            dropid = _dropid_;
            money = _money_;
            killerid = _killerid_;
            killerside = _killerside_;
            timeout = _timeout_;
            pos = _pos_;
        }

        protected override void process()
        {
            // Two checks are needed: the null test skips a missing level, and disposed skips one
            // already torn down; either way the drop is not kept for later. The handler takes the
            // position third, ahead of the killer values, which differs from the wire order.
            if (Level.Instance != null && !Level.Instance.disposed)
                ClientManager.MoneyDrop(
        this.dropid,
                this.money,
                BeanConverter.toVector3(this.pos),
                this.killerid,
                this.killerside,
                this.timeout);
        }
        public override Int32 getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            // Only the position has a check; the five ints accept any value.
            if (!pos._validator_()) return false;
            return true;
        }

        /// <summary>
        /// Wire order is dropid, money, killerid, killerside, timeout, then the fields of pos, and
        /// unmarshal must mirror it exactly.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(dropid);
            _os_.marshal(money);
            _os_.marshal(killerid);
            _os_.marshal(killerside);
            _os_.marshal(timeout);
            _os_.marshal(pos);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            dropid = _os_.unmarshal_int();
            money = _os_.unmarshal_int();
            killerid = _os_.unmarshal_int();
            killerside = _os_.unmarshal_int();
            timeout = _os_.unmarshal_int();
            pos.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScMoneyDrop)
            {
                ScMoneyDrop _o_ = (ScMoneyDrop)_o1_;
                if (dropid != _o_.dropid) return false;
                if (money != _o_.money) return false;
                if (killerid != _o_.killerid) return false;
                if (killerside != _o_.killerside) return false;
                if (timeout != _o_.timeout) return false;
                if (!pos.Equals(_o_.pos)) return false;
                return true;
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            Int32 _h_ = 0;
            _h_ += dropid;
            _h_ += money;
            _h_ += killerid;
            _h_ += killerside;
            _h_ += timeout;
            // pos adds its own hash, so messages that differ only in position usually hash apart.
            _h_ += pos.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(dropid).Append(",");
            _sb_.Append(money).Append(",");
            _sb_.Append(killerid).Append(",");
            _sb_.Append(killerside).Append(",");
            _sb_.Append(timeout).Append(",");
            _sb_.Append(pos).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public Int32 CompareTo(ScMoneyDrop _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            _c_ = dropid - _o_.dropid;
            if (0 != _c_) return _c_;
            _c_ = money - _o_.money;
            if (0 != _c_) return _c_;
            _c_ = killerid - _o_.killerid;
            if (0 != _c_) return _c_;
            _c_ = killerside - _o_.killerside;
            if (0 != _c_) return _c_;
            _c_ = timeout - _o_.timeout;
            if (0 != _c_) return _c_;
            // pos decides only when all five ints match, and its own CompareTo sets the sign.
            _c_ = pos.CompareTo(_o_.pos);
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScMoneyDrop();
            }
        }
    }
}
