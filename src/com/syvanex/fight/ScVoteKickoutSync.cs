/*
 * Carries two counters, acceptnum and rejectnum, under one fixed message type, and passes itself
 * to VoteManager.Response when processed. marshal writes acceptnum then rejectnum, and unmarshal
 * reads them in that same order. Factory supplies the blank instance, with both counts at 0, that
 * unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScVoteKickoutSync : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245260;
        /// <summary>
        /// Plain ints with no range check; _validator_ accepts negative values too.
        /// </summary>
        public int acceptnum;
        public int rejectnum;

        public ScVoteKickoutSync()
        {
        }
        public ScVoteKickoutSync(int _acceptnum_, int _rejectnum_)
        {
            acceptnum = _acceptnum_;
            rejectnum = _rejectnum_;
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
            _os_.marshal(acceptnum);
            _os_.marshal(rejectnum);
            return _os_;
        }
        /// <summary>
        /// Both fields are bare ints with no tags, so reading them in marshal order matters: the
        /// wrong order would report rejects as accepts.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            acceptnum = _os_.unmarshal_int();
            rejectnum = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScVoteKickoutSync)
            {
                ScVoteKickoutSync _o_ = (ScVoteKickoutSync)_o1_;
                if (acceptnum != _o_.acceptnum) return false;
                if (rejectnum != _o_.rejectnum) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of both counts, so 3 accepts and 1 reject hash the same as 2 and 2, namely 4.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += acceptnum;
            _h_ += rejectnum;
            return _h_;
        }

        /// <summary>
        /// Three accepts and one reject print "(3,1,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(acceptnum).Append(",");
            _sb_.Append(rejectnum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Orders by acceptnum, then by rejectnum on a tie: (3,1) against (3,4) gives -3.
        /// </summary>
        public int CompareTo(ScVoteKickoutSync _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = acceptnum - _o_.acceptnum;
            if (0 != _c_) return _c_;
            _c_ = rejectnum - _o_.rejectnum;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScVoteKickoutSync();
            }
        }
    }
}
