/*
 * An empty message: nothing is written or read, and any two instances are equal and hash to 0.
 * Processing it marks RoomServer.Instance as about to close and then closes it.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScFightEnd : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441951;

        public ScFightEnd()
        {}

        protected override void process()
        {
            // willClosed is set before Close is called, so code run during Close that reads the
            // flag already sees true.
            RoomServer.Instance.willClosed = true;
            RoomServer.Instance.Close();
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// There is no payload, so the stream is returned unchanged and the message is told apart
        /// by PROTOCOL_TYPE alone.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScFightEnd)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScFightEnd _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // With no fields to compare, every pair of instances orders as equal.
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScFightEnd();
            }
        }
    }
}
