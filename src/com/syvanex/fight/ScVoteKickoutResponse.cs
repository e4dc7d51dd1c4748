/*
 * Carries one integer, response, under one fixed message type, writing it to and reading it from
 * an OctetsStream as a plain integer. When processed, the message passes itself to
 * VoteManager.Response. Factory gives a blank instance with response at 0 for unmarshal to fill.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScVoteKickoutResponse : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245259;
        /// <summary>
        /// The only payload. No codes are defined here for it, and _validator_ accepts any value.
        /// </summary>
        public int response;

        public ScVoteKickoutResponse()
        {
        }
        public ScVoteKickoutResponse(int _response_)
        {
            response = _response_;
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
            _os_.marshal(response);
            return _os_;
        }
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            response = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScVoteKickoutResponse)
            {
                ScVoteKickoutResponse _o_ = (ScVoteKickoutResponse)_o1_;
                if (response != _o_.response) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash is just the response value, so a response of 1 hashes to 1.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += response;
            return _h_;
        }

        /// <summary>
        /// A response of 1 prints "(1,)", with the trailing comma.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(response).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Returns the difference of the two response values: 2 against 1 gives 1.
        /// </summary>
        public int CompareTo(ScVoteKickoutResponse _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = response - _o_.response;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScVoteKickoutResponse();
            }
        }
    }
}
