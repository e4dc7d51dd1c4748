/*
 * Carries five integers for a kick-out vote (voteid, kickid, reason, neednum and remaintime) under
 * one fixed message type. marshal writes them as plain integers in that order, and unmarshal reads
 * them back in the same order, so both ends must agree on it. When processed, the message passes
 * itself to VoteManager.Response. Factory gives a blank instance for unmarshal to fill.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScVoteKickoutInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245257;
        public int voteid;
        public int kickid;
        public int reason;
        public int neednum;
        public int remaintime;

        public ScVoteKickoutInfo()
        {
        }
        /// <summary>
        /// Arguments map one-to-one onto the fields in declaration order, which is also the order
        /// used on the wire.
        /// </summary>
        public ScVoteKickoutInfo(int _voteid_, int _kickid_, int _reason_, int _neednum_, int _remaintime_)
        {
            voteid = _voteid_;
            kickid = _kickid_;
            reason = _reason_;
            neednum = _neednum_;
            remaintime = _remaintime_;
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
            _os_.marshal(voteid);
            _os_.marshal(kickid);
            _os_.marshal(reason);
            _os_.marshal(neednum);
            _os_.marshal(remaintime);
            return _os_;
        }
        /// <summary>
        /// Five reads in marshal order; inserting a field on one side only shifts every later
        /// value, so reason would land in neednum.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            voteid = _os_.unmarshal_int();
            kickid = _os_.unmarshal_int();
            reason = _os_.unmarshal_int();
            neednum = _os_.unmarshal_int();
            remaintime = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScVoteKickoutInfo)
            {
                ScVoteKickoutInfo _o_ = (ScVoteKickoutInfo)_o1_;
                if (voteid != _o_.voteid) return false;
                if (kickid != _o_.kickid) return false;
                if (reason != _o_.reason) return false;
                if (neednum != _o_.neednum) return false;
                if (remaintime != _o_.remaintime) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds all five fields, so reason 1 with neednum 2 hashes the same as reason 2 with
        /// neednum 1 when the rest match. Equals compares each field separately.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += voteid;
            _h_ += kickid;
            _h_ += reason;
            _h_ += neednum;
            _h_ += remaintime;
            return _h_;
        }

        /// <summary>
        /// Prints the five values in field order, each followed by a comma.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(voteid).Append(",");
            _sb_.Append(kickid).Append(",");
            _sb_.Append(reason).Append(",");
            _sb_.Append(neednum).Append(",");
            _sb_.Append(remaintime).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Orders by voteid, then kickid, reason, neednum and remaintime, stopping at the first
        /// difference. Two messages equal except for remaintime 30 against 10 give 20.
        /// </summary>
        public int CompareTo(ScVoteKickoutInfo _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = voteid - _o_.voteid;
            if (0 != _c_) return _c_;
            _c_ = kickid - _o_.kickid;
            if (0 != _c_) return _c_;
            _c_ = reason - _o_.reason;
            if (0 != _c_) return _c_;
            _c_ = neednum - _o_.neednum;
            if (0 != _c_) return _c_;
            _c_ = remaintime - _o_.remaintime;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScVoteKickoutInfo();
            }
        }
    }
}
