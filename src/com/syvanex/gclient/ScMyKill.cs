/*
 * Carries five ints: kill type, combo count, score, combo score and killed id. When processed, it
 * forwards them to ClientManager.MyKill in the same order as the fields. marshal and unmarshal use
 * that order on the wire, and Factory supplies the blank instance that unmarshal fills.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScMyKill : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441921;

        public
        Int32 killtype;
        public
        Int32 combokill;
        public
        Int32 score;
        public
        Int32 comboscore;
        public
        Int32 killedid;

        /// <summary>
        /// A blank instance has all five ints at zero until unmarshal sets them.
        /// </summary>
        public
        ScMyKill()
        {
        }

        public
        ScMyKill(Int32 _killtype_, Int32 _combokill_, Int32 _score_, Int32 _comboscore_, Int32 _killedid_)
        {
            killtype = _killtype_;
            combokill = _combokill_;
            score = _score_;
            comboscore = _comboscore_;
            killedid = _killedid_;
        }

        protected override void process()
        {
            // Arguments follow the field order, and the handler is called without any level check.
            ClientManager.MyKill(killtype, combokill, score, comboscore, killedid);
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
        /// The wire order killtype, combokill, score, comboscore, killedid is shared with
        /// unmarshal; moving one field changes the meaning of every field after it.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(killtype);
            _os_.marshal(combokill);
            _os_.marshal(score);
            _os_.marshal(comboscore);
            _os_.marshal(killedid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            killtype = _os_.unmarshal_int();
            combokill = _os_.unmarshal_int();
            score = _os_.unmarshal_int();
            comboscore = _os_.unmarshal_int();
            killedid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScMyKill)
            {
                ScMyKill _o_ = (ScMyKill)_o1_;
                if (killtype != _o_.killtype) return false;
                if (combokill != _o_.combokill) return false;
                if (score != _o_.score) return false;
                if (comboscore != _o_.comboscore) return false;
                if (killedid != _o_.killedid) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The fields are summed, so two messages with killtype and combokill swapped and the rest
        /// equal hash alike, while Equals still separates them.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 _h_ = 0;
            _h_ += killtype;
            _h_ += combokill;
            _h_ += score;
            _h_ += comboscore;
            _h_ += killedid;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(killtype).Append(",");
            _sb_.Append(combokill).Append(",");
            _sb_.Append(score).Append(",");
            _sb_.Append(comboscore).Append(",");
            // Five values with a trailing comma, e.g. (2,3,100,50,7,).
            _sb_.Append(killedid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// killtype ranks first and killedid last; e.g. with equal kill types, combokill 3 against
        /// 1 returns 2 before score is looked at.
        /// </summary>
        public Int32 CompareTo(ScMyKill _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            _c_ = killtype - _o_.killtype;
            if (0 != _c_) return _c_;
            _c_ = combokill - _o_.combokill;
            if (0 != _c_) return _c_;
            _c_ = score - _o_.score;
            if (0 != _c_) return _c_;
            _c_ = comboscore - _o_.comboscore;
            if (0 != _c_) return _c_;
            _c_ = killedid - _o_.killedid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScMyKill();
            }
        }
    }
}
