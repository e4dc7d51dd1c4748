/*
 * Delivers a money amount as one int and, when processed, passes it to ClientManager.MyMoney.
 * Serialization, equality, hashing and ordering all rest on that value, and Factory supplies the
 * blank instance that unmarshal fills.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScMyMoney : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441942;

        public
        Int32 money;

        public
        ScMyMoney()
        {
        }

        public
        ScMyMoney(Int32 _money_)
        {
            money = _money_;
        }

        protected override void process()
        {
            // The handler is called with no level check, so it runs whenever the message is
            // processed.
            ClientManager.MyMoney(money);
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
        /// The amount is written as one int, and unmarshal reads it back the same way.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(money);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            money = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScMyMoney)
            {
                ScMyMoney _o_ = (ScMyMoney)_o1_;
                if (money != _o_.money) return false;
                return true;
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            // The hash is the amount itself, e.g. 500 hashes to 500.
            Int32 _h_ = 0;
            _h_ += money;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // An amount of 500 prints as (500,).
            _sb_.Append(money).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public Int32 CompareTo(ScMyMoney _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            // Returns the plain difference, e.g. 500 against 800 gives -300.
            _c_ = money - _o_.money;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScMyMoney();
            }
        }
    }
}
