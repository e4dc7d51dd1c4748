/*
 * Carries a role id and an operation code, encoded as two ints in that order. process hands both
 * to ClientManager.BombOper only while Level.Instance is present and not disposed; otherwise the
 * message is ignored.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScBombOper : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441926;

        public int roleid;
        public int operate;

        public ScBombOper()
        {}

        public ScBombOper( int _roleid_, int _operate_ )
        {
            this.roleid = _roleid_;
            this.operate = _operate_;
        }

        protected override void process()
        {
            // The null test must come first so the disposed flag is read only from an existing
            // instance, since && short-circuits.
            if( null != Level.Instance && !Level.Instance.disposed ) {
                ClientManager.BombOper(roleid, operate);
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // The write order, roleid then operate, must match unmarshal, because only raw values
            // are written.
            _os_.marshal(roleid);
            _os_.marshal(operate);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            operate = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBombOper)
            {
                ScBombOper _o_ = (ScBombOper)_o1_;
                if (roleid != _o_.roleid) return false;
                if (operate != _o_.operate) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            // The hash is a sum, so roleid 3 with operate 4 hashes to 7, the same as roleid 4 with
            // operate 3.
            __h += roleid;
            __h += operate;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // With roleid 7 and operate 1, the text is (7,1,).
            _sb_.Append(roleid).Append(",");
            _sb_.Append(operate).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScBombOper _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // roleid decides the order and operate only breaks ties. Equal fields yield 0.
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            _c_ = operate - _o_.operate;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScBombOper();
            }
        }
    }
}
