/*
 * Carries one Vec3 position. process converts it with BeanConverter.toVector3 and passes the
 * result to ClientManager.BombPos, only while Level.Instance exists and is not disposed.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScBombPos : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441927;

        public Vec3 pos;

        /// <summary>
        /// pos is created here because unmarshal reads into the existing Vec3 rather than replacing
        /// it. The Factory relies on this constructor.
        /// </summary>
        public ScBombPos()
        {
            pos = new Vec3();
        }

        public ScBombPos( Vec3 _pos_ )
        {
            this.pos = _pos_;
        }

        protected override void process()
        {
            if( null != Level.Instance && !Level.Instance.disposed ) {
                ClientManager.BombPos(BeanConverter.toVector3(pos));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            // Validity rests entirely on the nested Vec3's own validator.
            if (!pos._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(pos);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Decoding writes into the current pos object. An instance built around a Vec3 held
            // elsewhere would overwrite that vector.
            pos.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBombPos)
            {
                ScBombPos _o_ = (ScBombPos)_o1_;
                if (!pos.Equals(_o_.pos)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            __h += pos.GetHashCode();
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(pos).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScBombPos _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Ordering is delegated to Vec3.CompareTo, and there is no second field to break ties.
            _c_ = pos.CompareTo(_o_.pos);
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScBombPos();
            }
        }
    }
}
