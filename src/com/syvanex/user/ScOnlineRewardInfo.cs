/*
 * Moves two ints, remaintime then rewardid, through an OctetsStream and passes each instance to
 * UserManager.Response from process. Equals and GetHashCode use both fields, and CompareTo orders
 * by remaintime first. The nested Factory yields a blank instance, and unmarshal fills it in the
 * same field order that marshal writes.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScOnlineRewardInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114137;
        
        public int remaintime ;
        public int rewardid ;
        
        
        public ScOnlineRewardInfo() {
        }
        
        public ScOnlineRewardInfo( int _remaintime_, int _rewardid_ ) {
            remaintime = _remaintime_;
            rewardid = _rewardid_;
        }
        
        override protected void process() {
            UserManager.Response(this);
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        /// <summary>
        /// Field order here is the wire layout. Swapping these two lines without changing unmarshal
        /// would put remaintime into rewardid and the reverse.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( remaintime );
            _os_.marshal( rewardid );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            remaintime = _os_.unmarshal_int(  );
            rewardid = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScOnlineRewardInfo)
            {
                ScOnlineRewardInfo _o_ = (ScOnlineRewardInfo)_o1_;
                if ( remaintime != _o_.remaintime ) return false;
                if ( rewardid != _o_.rewardid ) return false;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// The hash is the plain sum of both fields, so (2, 5) and (5, 2) both give 7 even though
        /// Equals tells them apart.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += remaintime;  
            _h_ += rewardid;  
            return _h_;
        }
        
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(remaintime).Append(",");
            _sb_.Append(rewardid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// Compares remaintime first and looks at rewardid only on a tie. (3, 9) against (3, 4)
        /// gives 9 - 4 = 5, a positive result that places the first after the second.
        /// </summary>
        public int CompareTo(ScOnlineRewardInfo _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = remaintime - _o_.remaintime;
            if (0 != _c_) return _c_;
            _c_ = rewardid - _o_.rewardid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScOnlineRewardInfo(); }
        }
    }
}
