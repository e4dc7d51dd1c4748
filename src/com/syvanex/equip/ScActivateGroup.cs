/*
 * Carries a group id and a cost as one network message. unmarshal fills the two ints from a stream
 * in the order marshal writes them, and process hands the filled message to
 * ResearchManager.Response. The nested Factory supplies an empty instance for the stream to fill.
 * The remaining members give value equality, hashing, ordering and a text form over the same two
 * fields.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScActivateGroup : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786465;

        /// <summary>
        /// Written and read as the first int of the message, before cost.
        /// </summary>
        public int groupid; 
        public int cost; 

        public ScActivateGroup()
        {
        }

        public ScActivateGroup(int _groupid_, int _cost_)
        {
            groupid = _groupid_;
            cost = _cost_;
        }

        protected override void process()
        {
            // Passes the whole message on, so the handler sees both fields as they were
            // unmarshalled.
            ResearchManager.Response(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// No field is checked, so every groupid and cost passes.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.groupid);
            _os_.marshal(this.cost);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads must follow the marshal order exactly; swapping these two lines would put the
            // cost into groupid.
            this.groupid = _os_.unmarshal_int();
            this.cost = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScActivateGroup)
            {
                ScActivateGroup _o_ = (ScActivateGroup)_o1_;
                if (this.groupid != _o_.groupid) return false;
                if (this.cost != _o_.cost) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Sums the fields, so (5, 20) and (20, 5) both hash to 25, while Equals still tells
            // them apart.
            var _h_ = 0;
            _h_ += this.groupid;
            _h_ += this.cost;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // Each field is followed by a comma, so groupid 5 and cost 20 print as (5,20,).
            _s_.Append(this.groupid).Append(",");
            _s_.Append(this.cost).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScActivateGroup _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Orders by groupid first and uses cost only on a tie: (3, 9) against (3, 4) gives 0
            // and then 5, so the first sorts after the second.
            _c_ = this.groupid - _o_.groupid;
            if (0 != _c_) return _c_;
            _c_ = this.cost - _o_.cost;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            /// <summary>
            /// Returns an instance with both fields at zero, ready for unmarshal.
            /// </summary>
            public xio.Protocol Create()
            {
                return new ScActivateGroup();
            }
        }
    }
}
