/*
 * Wraps a single TargetDamage record. marshal and unmarshal delegate entirely to that record.
 * process passes it to ClientManager.Fall without checking Level.Instance.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScFall : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441954;

        public TargetDamage damage;

        /// <summary>
        /// The record is created here because unmarshal fills the existing object. The Factory
        /// depends on this.
        /// </summary>
        public ScFall()
        {
            damage = new TargetDamage();
        }

        /// <summary>
        /// The given record is stored by reference, so decoding into this message later would
        /// change the caller's object too.
        /// </summary>
        public ScFall( TargetDamage _damage_ )
        {
            this.damage = _damage_;
        }

        protected override void process()
        {
            ClientManager.Fall(damage);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            // The message is valid exactly when the wrapped record's validator passes.
            if (!damage._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(damage);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            damage.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScFall)
            {
                ScFall _o_ = (ScFall)_o1_;
                if (!damage.Equals(_o_.damage)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            // Hash and equality both come straight from the TargetDamage record.
            __h += damage.GetHashCode();
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(damage).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScFall();
            }
        }
    }
}
