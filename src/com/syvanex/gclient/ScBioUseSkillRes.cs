/*
 * Carries the server's answer to a skill use: a result code and a skill id, written and read as
 * two ints in that order. The Factory yields an empty instance for unmarshal to fill. process then
 * hands the whole message to ClientManager.Response, with no check on level state.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScBioUseSkillRes : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441964;

        public int result;
        public int skillid;

        /// <summary>
        /// These are named codes declared beside result. SUCCESS is 0, so a default-constructed
        /// message reads as success until unmarshal sets result.
        /// </summary>
        public const int SUCCESS = 0;
        public const int ERR_CD = 1;
        public const int ERR_NOTEXIST = 2;

        public ScBioUseSkillRes()
        {}

        public ScBioUseSkillRes( int _result_, int _skillid_ )
        {
            this.result = _result_;
            this.skillid = _skillid_;
        }

        protected override void process()
        {
            ClientManager.Response(this);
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
            // marshal and unmarshal must keep the same field order, because the stream carries no
            // field tags. Swapping the writes without the reads would load skillid into result.
            _os_.marshal(result);
            _os_.marshal(skillid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            skillid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBioUseSkillRes)
            {
                ScBioUseSkillRes _o_ = (ScBioUseSkillRes)_o1_;
                if (result != _o_.result) return false;
                if (skillid != _o_.skillid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            // The hash is the plain sum of both ints. Result 1 with skillid 5 and result 5 with
            // skillid 1 both hash to 6, and Equals still tells them apart.
            __h += result;
            __h += skillid;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Each field is followed by a comma, so result 0 with skillid 12 prints as (0,12,).
            _sb_.Append(result).Append(",");
            _sb_.Append(skillid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScBioUseSkillRes _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Orders by result first, then by skillid. For result 2 against result 1, the
            // difference 1 is returned at once and skillid is not looked at.
            _c_ = result - _o_.result;
            if (0 != _c_) return _c_;
            _c_ = skillid - _o_.skillid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScBioUseSkillRes();
            }
        }
    }
}
