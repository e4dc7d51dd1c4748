/*
 * Delivers an energy value as one int and, when processed, passes it to ClientManager.MyEnergy.
 * Serialization, equality, hashing and ordering all rest on that value, and Factory supplies the
 * blank instance that unmarshal fills.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScMyEnergy : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441922;

        public
        Int32 energy;

        public
        ScMyEnergy()
        {
        }

        public
        ScMyEnergy(Int32 _energy_)
        {
            energy = _energy_;
        }

        protected override void process()
        {
            // No level check guards this call, so it runs whenever the message is processed.
            ClientManager.MyEnergy(energy);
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
        /// The value is written as one int, and unmarshal reads it back the same way.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(energy);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            energy = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScMyEnergy)
            {
                ScMyEnergy _o_ = (ScMyEnergy)_o1_;
                if (energy != _o_.energy) return false;
                return true;
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            Int32 _h_ = 0;
            // The hash is the value itself, e.g. energy 40 hashes to 40.
            _h_ += energy;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // Energy 40 prints as (40,).
            _sb_.Append(energy).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public Int32 CompareTo(ScMyEnergy _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            // Returns the plain difference, e.g. 40 against 55 gives -15.
            _c_ = energy - _o_.energy;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScMyEnergy();
            }
        }
    }
}
