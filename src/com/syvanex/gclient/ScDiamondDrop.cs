/*
 * Announces a drop: a drop id, an amount named diamond, the killer's id and side, a timeout and a
 * Vec3 position. The five ints are written first and the vector last, and unmarshal reads them
 * back in the same order. process converts pos with BeanConverter.toVector3 and calls
 * ClientManager.DiamondDrop while Level.Instance exists and is not disposed. The handler takes its
 * arguments in a different order from the wire.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScDiamondDrop : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441931;

        public int dropid;
        public int diamond;
        public int killerid;
        public int killerside;
        public int timeout;
        public Vec3 pos;

        /// <summary>
        /// pos is created up front because unmarshal reads into it in place. The Factory uses this
        /// constructor.
        /// </summary>
        public ScDiamondDrop()
        {
            pos = new Vec3();
        }

        public ScDiamondDrop( int _dropid_, int _diamond_, int _killerid_, int _killerside_, int _timeout_, Vec3 _pos_ )
        {
            this.dropid = _dropid_;
            this.diamond = _diamond_;
            this.killerid = _killerid_;
            this.killerside = _killerside_;
            this.timeout = _timeout_;
            this.pos = _pos_;
        }

        protected override void process()
        {
            if( null != Level.Instance && !Level.Instance.disposed ) {
                // pos is passed third here even though it is decoded last. The remaining ints keep
                // their wire order.
                ClientManager.DiamondDrop(dropid, diamond, BeanConverter.toVector3(pos), killerid, killerside, timeout);
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            // Only the position has a validator; the ints are not range-checked.
            if (!pos._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(dropid);
            _os_.marshal(diamond);
            _os_.marshal(killerid);
            _os_.marshal(killerside);
            _os_.marshal(timeout);
            // pos is written after all five ints. Moving it requires the same move in unmarshal.
            _os_.marshal(pos);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            dropid = _os_.unmarshal_int();
            diamond = _os_.unmarshal_int();
            killerid = _os_.unmarshal_int();
            killerside = _os_.unmarshal_int();
            timeout = _os_.unmarshal_int();
            pos.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScDiamondDrop)
            {
                ScDiamondDrop _o_ = (ScDiamondDrop)_o1_;
                if (dropid != _o_.dropid) return false;
                if (diamond != _o_.diamond) return false;
                if (killerid != _o_.killerid) return false;
                if (killerside != _o_.killerside) return false;
                if (timeout != _o_.timeout) return false;
                if (!pos.Equals(_o_.pos)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            // The hash is the sum of the five ints and the vector's hash. dropid 1 with diamond 2
            // gives the same partial sum as dropid 2 with diamond 1.
            __h += dropid;
            __h += diamond;
            __h += killerid;
            __h += killerside;
            __h += timeout;
            __h += pos.GetHashCode();
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Six values print comma-trailed inside parentheses, with pos shown through Vec3's
            // ToString.
            _sb_.Append(dropid).Append(",");
            _sb_.Append(diamond).Append(",");
            _sb_.Append(killerid).Append(",");
            _sb_.Append(killerside).Append(",");
            _sb_.Append(timeout).Append(",");
            _sb_.Append(pos).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScDiamondDrop _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Fields are compared in wire order, each only when all earlier ones are equal. The
            // first nonzero difference is returned, and pos decides last through Vec3.CompareTo.
            _c_ = dropid - _o_.dropid;
            if (0 != _c_) return _c_;
            _c_ = diamond - _o_.diamond;
            if (0 != _c_) return _c_;
            _c_ = killerid - _o_.killerid;
            if (0 != _c_) return _c_;
            _c_ = killerside - _o_.killerside;
            if (0 != _c_) return _c_;
            _c_ = timeout - _o_.timeout;
            if (0 != _c_) return _c_;
            _c_ = pos.CompareTo(_o_.pos);
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScDiamondDrop();
            }
        }
    }
}
