/*
 * Carries one int, remaintime, encoded as a single int. When processed, it is passed to
 * ClientManager.Prepare, but only while Level.Instance is non-null and not disposed; otherwise it
 * is dropped.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScBornPrepare : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441912;

        public int remaintime;

        public ScBornPrepare()
        {}

        public ScBornPrepare( int _remaintime_ )
        {
            this.remaintime = _remaintime_;
        }

        protected override void process()
        {
            // The null check comes first so the disposed flag is read only from an existing
            // instance, because && short-circuits.
            if( null != Level.Instance && !Level.Instance.disposed ) {
                ClientManager.Prepare(remaintime);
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
            _os_.marshal(remaintime);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            remaintime = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBornPrepare)
            {
                ScBornPrepare _o_ = (ScBornPrepare)_o1_;
                if (remaintime != _o_.remaintime) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            // With one field, the hash equals remaintime itself; for example, 30 hashes to 30.
            __h += remaintime;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // remaintime 5 prints as (5,).
            _sb_.Append(remaintime).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScBornPrepare _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Returns the raw difference. 10 against 3 gives 7, and a positive value means this
            // instance sorts later.
            _c_ = remaintime - _o_.remaintime;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScBornPrepare();
            }
        }
    }
}
