/*
 * A message carrying one long, ts, marshalled as a single long; when process runs on a received
 * instance, it reports the value to RoomServer.Instance.OnPingRet. Equality, hash and ordering all
 * depend on ts alone.
 */
using System;
using xio;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.generial
{
    public class ScPing : Protocol
    {
        public ScPing()
        {

        }

        /// <summary>
        /// The ts given here is the only value marshal writes.
        /// </summary>
        public ScPing( long _ts_ )
        {
            ts = _ts_;
            
        }

        override protected void process()
        {
            RoomServer.Instance.OnPingRet(ts);
        }

        override public int getType()
        {
            return PROTOCOL_TYPE;
        }

        #region ICloneable 成员

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(ts);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads the long back from the same place marshal wrote it, since ts is the only
            // field.
            ts = _os_.unmarshal_long();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is ScPing)
            {
                ScPing _o_ = (ScPing)_o1_;
                if (ts != _o_.ts) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The cast keeps only the low 32 bits of ts, so values that differ only above bit 31
            // hash alike.
            _h_ += (int)ts;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(ts).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }    

        public int CompareTo(ScPing _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // The sign of the difference gives the order: ts 100 against 40 gives 60, so this
            // instance sorts after.
            _c_ = (int)(ts - _o_.ts);
            if (0 != _c_) return _c_;
            return _c_;
        }        

        public class Factory : IFactory
        {
            public Factory()
            {
                
            }

            /// <summary>
            /// Gives an instance with ts 0 for unmarshal to fill.
            /// </summary>
            public Protocol Create()
            {
                return new ScPing();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 720900;

        public long ts;
    }
}
