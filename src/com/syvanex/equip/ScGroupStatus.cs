/*
 * Reports a status for a group id and hands it to ResearchManager.Response when process runs. The
 * two ints travel as groupid then status through marshal and unmarshal. The Factory supplies the
 * zeroed instance that unmarshal fills. ACTIVE and NOT_ACTIVE name the values 0 and 1, so a fresh
 * instance reads as ACTIVE until unmarshal sets status.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScGroupStatus : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786452;

        /// <summary>
        /// Neither constant is checked in this class, so any int passes through status unchanged.
        /// </summary>
        public const int ACTIVE = 0;
        public const int NOT_ACTIVE = 1;

        public int groupid; 
        public int status; 

        public ScGroupStatus()
        {
        }

        public ScGroupStatus(int _groupid_, int _status_)
        {
            groupid = _groupid_;
            status = _status_;
        }

        protected override void process()
        {
            ResearchManager.Response(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            // Returns true even for a status other than ACTIVE or NOT_ACTIVE.
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.groupid);
            _os_.marshal(this.status);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // groupid first and status second, matching marshal.
            this.groupid = _os_.unmarshal_int();
            this.status = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScGroupStatus)
            {
                ScGroupStatus _o_ = (ScGroupStatus)_o1_;
                if (this.groupid != _o_.groupid) return false;
                if (this.status != _o_.status) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            var _h_ = 0;
            // groupid 8 with status NOT_ACTIVE hashes to 9.
            _h_ += this.groupid;
            _h_ += this.status;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // That example prints as (8,1,).
            _s_.Append(this.groupid).Append(",");
            _s_.Append(this.status).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScGroupStatus _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Groups sort by id; within one group, ACTIVE (0) sorts before NOT_ACTIVE (1).
            _c_ = this.groupid - _o_.groupid;
            if (0 != _c_) return _c_;
            _c_ = this.status - _o_.status;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScGroupStatus();
            }
        }
    }
}
