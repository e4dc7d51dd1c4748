/*
 * Holds the server's reply to a login attempt as a single int code. When processed, it hands the
 * whole message to RoomServer.Instance.OnLoginRet. The JOIN constants name the codes, with 0 for
 * success and 1 to 3 for the other outcomes; marshal and unmarshal carry only the code.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScLoginRet : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441894;
        public const Int32 JOIN_SUCCESS = 0;
        public const Int32 JOIN_PASSWORD_ERROR = 1;
        public const Int32 JOIN_NOUSER_ERROR = 2;
        public const Int32 JOIN_ALREADY = 3;

        public
        Int32 retcode;

        public
        ScLoginRet()
        {
        }

        public
        ScLoginRet(Int32 _retcode_)
        {
            retcode = _retcode_;
        }

        protected override void process()
        {
            // The message itself is passed rather than the bare code, so the handler reads retcode
            // from it.
            RoomServer.Instance.OnLoginRet(this);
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
        /// The code is written as one int, and unmarshal must read it back in the same form.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(retcode);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            retcode = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScLoginRet)
            {
                ScLoginRet _o_ = (ScLoginRet)_o1_;
                if (retcode != _o_.retcode) return false;
                return true;
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            Int32 _h_ = 0;
            _h_ += retcode;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // A code of 1 prints as (1,) because a comma follows each field.
            _sb_.Append(retcode).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public Int32 CompareTo(ScLoginRet _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            // Returns the plain difference of the codes, e.g. 3 against 0 gives 3.
            _c_ = retcode - _o_.retcode;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScLoginRet();
            }
        }
    }
}
