/*
 * Carries a room id and a result code under one fixed message type, and passes itself to
 * VoteManager.Response when processed. marshal writes roomid then result, and unmarshal reads them
 * in that order. Factory supplies the blank instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScVoteKickoutRes : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245256;
        /// <summary>
        /// Error codes defined for result. Nothing in this class assigns or checks them, so result
        /// may hold any integer.
        /// </summary>
        public const int ERROR_ALREADY = 1;
        public const int ERROR_NOROLE = 2;
        public const int ERROR_NOTMEMBER = 3;
        public const int ERROR_PROGRESS = 4;
        public int roomid;
        public int result;

        public ScVoteKickoutRes()
        {
        }
        /// <summary>
        /// Fills both fields directly; the parameterless constructor leaves them at 0.
        /// </summary>
        public ScVoteKickoutRes(int _roomid_, int _result_)
        {
            roomid = _roomid_;
            result = _result_;
        }


        protected override void process()
        {
            VoteManager.Response(this);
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
            _os_.marshal(result);
            return _os_;
        }
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roomid = _os_.unmarshal_int();
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScVoteKickoutRes)
            {
                ScVoteKickoutRes _o_ = (ScVoteKickoutRes)_o1_;
                if (roomid != _o_.roomid) return false;
                if (result != _o_.result) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of the two fields: room 7 with ERROR_NOROLE hashes to 9, as does room 8 with
        /// ERROR_ALREADY.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roomid;
            _h_ += result;
            return _h_;
        }

        /// <summary>
        /// Room 7 with ERROR_PROGRESS prints "(7,4,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roomid).Append(",");
            _sb_.Append(result).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Orders by roomid and falls back to result only for the same room: (7,2) against (7,4)
        /// returns -2.
        /// </summary>
        public int CompareTo(ScVoteKickoutRes _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = roomid - _o_.roomid;
            if (0 != _c_) return _c_;
            _c_ = result - _o_.result;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScVoteKickoutRes();
            }
        }
    }
}
