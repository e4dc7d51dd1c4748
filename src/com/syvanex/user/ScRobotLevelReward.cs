/*
 * Carries six int fields as one message over an OctetsStream, and process passes the decoded
 * instance to RobotLevelData.RobotLevelReward. marshal, unmarshal and the constructor parameters
 * all follow declaration order, and Equals, GetHashCode, ToString and CompareTo walk the fields in
 * that same order. The nested Factory gives the blank instance that unmarshal fills.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScRobotLevelReward : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114129;
        
        public int score ;
        public int gold ;
        public int bloodgem ;
        public int levelid ;
        public int exp ;
        public int gem ;
        
        
        public ScRobotLevelReward() {
        }
        
        /// <summary>
        /// Arguments go in declaration order, score through gem. Since all six are int, passing
        /// gold where score is expected compiles without complaint.
        /// </summary>
        public ScRobotLevelReward( int _score_, int _gold_, int _bloodgem_, int _levelid_, int _exp_, int _gem_ ) {
            score = _score_;
            gold = _gold_;
            bloodgem = _bloodgem_;
            levelid = _levelid_;
            exp = _exp_;
            gem = _gem_;
        }
        
        /// <summary>
        /// Passes the whole instance on rather than reading its own fields here.
        /// </summary>
        override protected void process() {
            RobotLevelData.RobotLevelReward(this);
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        /// <summary>
        /// This write order is the layout on the stream. unmarshal reads the same six ints in the
        /// same sequence, so any change must be made in both methods.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( score );
            _os_.marshal( gold );
            _os_.marshal( bloodgem );
            _os_.marshal( levelid );
            _os_.marshal( exp );
            _os_.marshal( gem );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            score = _os_.unmarshal_int(  );
            gold = _os_.unmarshal_int(  );
            bloodgem = _os_.unmarshal_int(  );
            levelid = _os_.unmarshal_int(  );
            exp = _os_.unmarshal_int(  );
            gem = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScRobotLevelReward)
            {
                ScRobotLevelReward _o_ = (ScRobotLevelReward)_o1_;
                if ( score != _o_.score ) return false;
                if ( gold != _o_.gold ) return false;
                if ( bloodgem != _o_.bloodgem ) return false;
                if ( levelid != _o_.levelid ) return false;
                if ( exp != _o_.exp ) return false;
                if ( gem != _o_.gem ) return false;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Sums all six fields: score 10 and gem 5 with the rest 0 hash to 15.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += score;  
            _h_ += gold;  
            _h_ += bloodgem;  
            _h_ += levelid;  
            _h_ += exp;  
            _h_ += gem;  
            return _h_;
        }
        
        /// <summary>
        /// score 1, gold 2 and the others 0 print as "(1,2,0,0,0,0,)".
        /// </summary>
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(score).Append(",");
            _sb_.Append(gold).Append(",");
            _sb_.Append(bloodgem).Append(",");
            _sb_.Append(levelid).Append(",");
            _sb_.Append(exp).Append(",");
            _sb_.Append(gem).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// Orders by score, then gold, bloodgem, levelid, exp and gem. Only the first unequal pair
        /// counts, so score 4 against 6 returns -2 whatever gold holds.
        /// </summary>
        public int CompareTo(ScRobotLevelReward _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = score - _o_.score;
            if (0 != _c_) return _c_;
            _c_ = gold - _o_.gold;
            if (0 != _c_) return _c_;
            _c_ = bloodgem - _o_.bloodgem;
            if (0 != _c_) return _c_;
            _c_ = levelid - _o_.levelid;
            if (0 != _c_) return _c_;
            _c_ = exp - _o_.exp;
            if (0 != _c_) return _c_;
            _c_ = gem - _o_.gem;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScRobotLevelReward(); }
        }
    }
}
