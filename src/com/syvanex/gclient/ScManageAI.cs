/*
 * Carries a role id paired with a robot id and, when processed, passes both to
 * ClientManager.ManageAI in that order. The two ints travel role first, and Factory supplies the
 * empty instance that unmarshal fills.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScManageAI : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441905;

        public
        Int32 roleid;
        public
        Int32 robotid;

        public
        ScManageAI()
        {
        }

        public
        ScManageAI(Int32 _roleid_, Int32 _robotid_)
        {
            roleid = _roleid_;
            robotid = _robotid_;
        }

        protected override void process()
        {
            // Unlike the messages that test Level.Instance, there is no level check here, so the
            // handler is called whenever the message is processed.
            ClientManager.ManageAI(roleid, robotid);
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
        /// Role id is written before robot id, and unmarshal reads in the same order; swapping
        /// either side alone would exchange the two ids.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(roleid);
            _os_.marshal(robotid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            robotid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScManageAI)
            {
                ScManageAI _o_ = (ScManageAI)_o1_;
                if (roleid != _o_.roleid) return false;
                if (robotid != _o_.robotid) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums both ids, so swapped pairs such as (1,2) and (2,1) hash alike while Equals still
        /// tells them apart.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 _h_ = 0;
            _h_ += roleid;
            _h_ += robotid;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(robotid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public Int32 CompareTo(ScManageAI _o_)
        {
            if (_o_ == this) return 0;
            Int32 _c_ = 0;
            // Role id decides first, and robot id counts only when role ids match, e.g. (4,9)
            // against (4,2) gives 7.
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            _c_ = robotid - _o_.robotid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScManageAI();
            }
        }
    }
}
