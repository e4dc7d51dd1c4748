/*
 * Carries a room id and a ready value under one fixed message type, and passes itself to
 * FightManager.Response when processed. marshal writes roomid then ready, and unmarshal reads them
 * in that order. Factory supplies a blank instance with both fields at 0.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScWatchReady : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245253;
        public int roomid;
        /// <summary>
        /// Sent as a full int. This class gives no meaning to particular values, and _validator_
        /// accepts any.
        /// </summary>
        public int ready;

        public ScWatchReady()
        {
        }
        public ScWatchReady(int _roomid_, int _ready_)
        {
            roomid = _roomid_;
            ready = _ready_;
        }


        protected override void process()
        {
            FightManager.Response(this);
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
            _os_.marshal(roomid);
            _os_.marshal(ready);
            return _os_;
        }
        /// <summary>
        /// Overwrites both fields from the stream in marshal order, so a reused instance keeps
        /// nothing from an earlier read.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roomid = _os_.unmarshal_int();
            ready = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScWatchReady)
            {
                ScWatchReady _o_ = (ScWatchReady)_o1_;
                if (roomid != _o_.roomid) return false;
                if (ready != _o_.ready) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of roomid and ready: room 6 with ready 1 hashes to 7.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roomid;
            _h_ += ready;
            return _h_;
        }

        /// <summary>
        /// Room 6 with ready 1 prints "(6,1,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roomid).Append(",");
            _sb_.Append(ready).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Orders by roomid, then by ready: (6,0) against (6,1) gives -1.
        /// </summary>
        public int CompareTo(ScWatchReady _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = roomid - _o_.roomid;
            if (0 != _c_) return _c_;
            _c_ = ready - _o_.ready;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScWatchReady();
            }
        }
    }
}
