/*
 * Decodes one int, res, from an OctetsStream, and process turns it into the static flag
 * UserManager.isSnsRewarding. Equality, hash, text and ordering depend on res alone. The nested
 * Factory supplies the blank instance that unmarshal fills.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScSNSShareStatus : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114163;
        
        public int res ;
        
        
        public ScSNSShareStatus() {
        }
        
        public ScSNSShareStatus( int _res_ ) {
            res = _res_;
        }
        
        override protected void process() {
            // Only res exactly 1 sets the flag. 0, 2 or any negative value clear it, and each run
            // of process replaces the previous value.
            UserManager.isSnsRewarding = (res == 1);
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( res );
            return _os_;
        }
        
        /// <summary>
        /// Reads the single int that marshal writes. A fresh instance keeps res at 0, which process
        /// would map to false.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_) {
            res = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScSNSShareStatus)
            {
                ScSNSShareStatus _o_ = (ScSNSShareStatus)_o1_;
                if ( res != _o_.res ) return false;
                return true;
            }
            return false;
        }
        
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += res;  
            return _h_;
        }
        
        /// <summary>
        /// res 1 prints as "(1,)".
        /// </summary>
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(res).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// Difference of the res values: 1 against 0 returns 1.
        /// </summary>
        public int CompareTo(ScSNSShareStatus _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = res - _o_.res;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScSNSShareStatus(); }
        }
    }
}
