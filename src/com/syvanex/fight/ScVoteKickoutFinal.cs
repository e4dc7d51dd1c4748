/*
 * Carries a kick id and a result code under one fixed message type, and hands itself to
 * VoteManager.Response when processed. marshal writes kickid then result as plain integers, and
 * unmarshal reads them back in that order. Factory supplies the blank instance that unmarshal
 * fills.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScVoteKickoutFinal : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245261;
        /// <summary>
        /// Codes defined for the result field; this class only stores result and never checks it
        /// against them.
        /// </summary>
        public const int RES_KICK = 1;
        public const int RES_FAIL = 2;
        public const int RES_MEMBER = 3;
        public const int RES_QUIT = 4;
        public const int RES_TIMEOUT = 5;
        public int kickid;
        public int result;

        public ScVoteKickoutFinal()
        {
        }
        public ScVoteKickoutFinal(int _kickid_, int _result_)
        {
            kickid = _kickid_;
            result = _result_;
        }


        protected override void process()
        {
            // Passes this message, with its decoded fields, to VoteManager.Response; this class
            // takes no action of its own.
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
            _os_.marshal(kickid);
            _os_.marshal(result);
            return _os_;
        }
        /// <summary>
        /// Field order must mirror marshal. Both fields are overwritten, so a reused instance keeps
        /// nothing from before.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            kickid = _os_.unmarshal_int();
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScVoteKickoutFinal)
            {
                ScVoteKickoutFinal _o_ = (ScVoteKickoutFinal)_o1_;
                if (kickid != _o_.kickid) return false;
                if (result != _o_.result) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += kickid;
            _h_ += result;
            return _h_;
        }

        /// <summary>
        /// A kick of id 12 with RES_QUIT prints "(12,4,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(kickid).Append(",");
            _sb_.Append(result).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Compares kickid first and result only when the ids match: (4,1) against (4,3) gives 1-3
        /// = -2.
        /// </summary>
        public int CompareTo(ScVoteKickoutFinal _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = kickid - _o_.kickid;
            if (0 != _c_) return _c_;
            _c_ = result - _o_.result;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScVoteKickoutFinal();
            }
        }
    }
}
