/*
 * Delivers the player's diamond count as one int and, when processed, passes it to
 * ClientManager.MyDiamond. Serialization, equality, hashing and ordering all rest on that single
 * value, and Factory supplies the blank instance that unmarshal fills.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScMyDiamond : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441943;

        public
        Int32 diamond;

        public
        ScMyDiamond()
        {
        }

        public
        ScMyDiamond(Int32 _diamond_)
        {
            diamond = _diamond_;
        }

        protected override void process()
        {
            // There is no Level.Instance check here, so the call is made even with no live level.
            ClientManager.MyDiamond(diamond);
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
        /// The count is written as one int, and unmarshal reads it back the same way.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(diamond);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            diamond = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScMyDiamond)
            {
                ScMyDiamond _o_ = (ScMyDiamond)_o1_;
                if (diamond != _o_.diamond) return false;
                return true;
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            // The hash equals the count itself, e.g. 250 diamonds hash to 250.
            Int32 _h_ = 0;
            _h_ += diamond;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // A count of 250 prints as (250,).
            _sb_.Append(diamond).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public Int32 CompareTo(ScMyDiamond _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            // Returns the plain difference, e.g. 250 against 100 gives 150.
            _c_ = diamond - _o_.diamond;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScMyDiamond();
            }
        }
    }
}
