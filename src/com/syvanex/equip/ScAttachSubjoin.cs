/*
 * Three-int message (pos, actor, subjoinid) that process routes to DepotManager.Response, not to
 * EquipManager as the other equip messages here do. marshal writes the fields as pos, actor,
 * subjoinid and unmarshal reads them in that same order, which fixes their three positions on the
 * stream. The Factory yields a zeroed instance for unmarshal to fill. Equals, GetHashCode,
 * ToString and CompareTo walk the fields in the same order.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScAttachSubjoin : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786484;

        /// <summary>
        /// The declaration order here matches both the stream order and the compare order.
        /// </summary>
        public int pos; 
        public int actor; 
        public int subjoinid; 

        public ScAttachSubjoin()
        {
        }

        public ScAttachSubjoin(int _pos_, int _actor_, int _subjoinid_)
        {
            pos = _pos_;
            actor = _actor_;
            subjoinid = _subjoinid_;
        }

        protected override void process()
        {
            DepotManager.Response(this);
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
            _os_.marshal(this.pos);
            _os_.marshal(this.actor);
            _os_.marshal(this.subjoinid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Each read takes the next int from the stream, so the order of these lines is the
            // wire layout.
            this.pos = _os_.unmarshal_int();
            this.actor = _os_.unmarshal_int();
            this.subjoinid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScAttachSubjoin)
            {
                ScAttachSubjoin _o_ = (ScAttachSubjoin)_o1_;
                if (this.pos != _o_.pos) return false;
                if (this.actor != _o_.actor) return false;
                if (this.subjoinid != _o_.subjoinid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Sum of the three ints: pos 2, actor 7 and subjoinid 30 hash to 39, and so does any
            // rearrangement of those values.
            var _h_ = 0;
            _h_ += this.pos;
            _h_ += this.actor;
            _h_ += this.subjoinid;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // With those values the output is (2,7,30,).
            _s_.Append(this.pos).Append(",");
            _s_.Append(this.actor).Append(",");
            _s_.Append(this.subjoinid).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScAttachSubjoin _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Compares pos, then actor, then subjoinid, returning at the first nonzero difference;
            // (2,7,30) against (2,9,1) stops at actor with -2.
            _c_ = this.pos - _o_.pos;
            if (0 != _c_) return _c_;
            _c_ = this.actor - _o_.actor;
            if (0 != _c_) return _c_;
            _c_ = this.subjoinid - _o_.subjoinid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScAttachSubjoin();
            }
        }
    }
}
