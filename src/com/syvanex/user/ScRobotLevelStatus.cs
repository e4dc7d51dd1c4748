/*
 * Carries three ints over an OctetsStream, and process copies only currentlevel into the static
 * RobotLevelData.OpenID. The other two fields travel with the message and take part in Equals,
 * GetHashCode, ToString and CompareTo, but process does not read them. marshal, unmarshal and the
 * constructor share the same field order. The nested Factory creates the empty instance that
 * unmarshal fills.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScRobotLevelStatus : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114124;
        
        public int currentlevel ;
        public int rangelevel ;
        public int maxrangescore ;
        
        
        /// <summary>
        /// All three fields start at 0.
        /// </summary>
        public ScRobotLevelStatus() {
        }
        
        public ScRobotLevelStatus( int _currentlevel_, int _rangelevel_, int _maxrangescore_ ) {
            currentlevel = _currentlevel_;
            rangelevel = _rangelevel_;
            maxrangescore = _maxrangescore_;
        }
        
        /// <summary>
        /// Overwrites the shared static value each time process runs, so the latest message wins.
        /// currentlevel 5 followed by a message with 3 leaves OpenID at 3.
        /// </summary>
        override protected void process() {
            RobotLevelData.OpenID = currentlevel;
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        /// <summary>
        /// Writes three ints in declaration order, and unmarshal relies on exactly this sequence.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( currentlevel );
            _os_.marshal( rangelevel );
            _os_.marshal( maxrangescore );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            currentlevel = _os_.unmarshal_int(  );
            rangelevel = _os_.unmarshal_int(  );
            maxrangescore = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScRobotLevelStatus)
            {
                ScRobotLevelStatus _o_ = (ScRobotLevelStatus)_o1_;
                if ( currentlevel != _o_.currentlevel ) return false;
                if ( rangelevel != _o_.rangelevel ) return false;
                if ( maxrangescore != _o_.maxrangescore ) return false;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Sum of the three fields, so (2, 1, 300) hashes to 2 + 1 + 300 = 303.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += currentlevel;  
            _h_ += rangelevel;  
            _h_ += maxrangescore;  
            return _h_;
        }
        
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(currentlevel).Append(",");
            _sb_.Append(rangelevel).Append(",");
            _sb_.Append(maxrangescore).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// currentlevel decides first, then rangelevel, then maxrangescore. (2, 1, 300) against (2,
        /// 1, 250) gives 50.
        /// </summary>
        public int CompareTo(ScRobotLevelStatus _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = currentlevel - _o_.currentlevel;
            if (0 != _c_) return _c_;
            _c_ = rangelevel - _o_.rangelevel;
            if (0 != _c_) return _c_;
            _c_ = maxrangescore - _o_.maxrangescore;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScRobotLevelStatus(); }
        }
    }
}
