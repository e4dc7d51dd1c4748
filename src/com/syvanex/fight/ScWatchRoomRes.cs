/*
 * Carries a room id and a return code under one fixed message type, and passes itself to
 * FightManager.Response when processed. marshal writes roomid then retcode as plain integers, and
 * unmarshal reads them in that order. Factory gives the blank instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScWatchRoomRes : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245250;
        /// <summary>
        /// Error codes defined for retcode. This class neither sets nor checks them, leaving their
        /// use to whatever code builds or reads the message.
        /// </summary>
        public const int ERROR_FULL = 1;
        public const int ERROR_NOROOM = 2;
        public const int ERROR_PASSWORD = 3;
        public int roomid;
        public int retcode;

        public ScWatchRoomRes()
        {
        }
        /// <summary>
        /// Stores the room and code as given. The empty constructor leaves both at 0, which matches
        /// none of the error codes above.
        /// </summary>
        public ScWatchRoomRes(int _roomid_, int _retcode_)
        {
            roomid = _roomid_;
            retcode = _retcode_;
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
            _os_.marshal(retcode);
            return _os_;
        }
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roomid = _os_.unmarshal_int();
            retcode = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScWatchRoomRes)
            {
                ScWatchRoomRes _o_ = (ScWatchRoomRes)_o1_;
                if (roomid != _o_.roomid) return false;
                if (retcode != _o_.retcode) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of the fields: room 4 with ERROR_PASSWORD hashes to 7, the same as room 6 with
        /// ERROR_FULL.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roomid;
            _h_ += retcode;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Room 4 with ERROR_PASSWORD prints "(4,3,)".
            _sb_.Append(roomid).Append(",");
            _sb_.Append(retcode).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Orders by roomid, then by retcode: (4,1) against (4,3) returns -2.
        /// </summary>
        public int CompareTo(ScWatchRoomRes _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = roomid - _o_.roomid;
            if (0 != _c_) return _c_;
            _c_ = retcode - _o_.retcode;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScWatchRoomRes();
            }
        }
    }
}
