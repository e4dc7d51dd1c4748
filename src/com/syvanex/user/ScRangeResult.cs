/*
 * Carries seven int fields as one message, written to and read from an OctetsStream in their
 * declaration order. process forwards the filled instance to RangeLevelData.RangeResult. Equals
 * compares every field, GetHashCode sums them and CompareTo walks them in declaration order. The
 * nested Factory supplies the empty instance that unmarshal populates.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScRangeResult : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114130;
        
        public int score ;
        public int nextgoal ;
        public int levelfrom ;
        public int levelto ;
        public int exp ;
        public int gold ;
        public int bloodgem ;
        
        
        /// <summary>
        /// Leaves every field at 0. The Factory uses this constructor, and unmarshal then sets all
        /// seven fields.
        /// </summary>
        public ScRangeResult() {
        }
        
        public ScRangeResult( int _score_, int _nextgoal_, int _levelfrom_, int _levelto_, int _exp_, int _gold_, int _bloodgem_ ) {
            score = _score_;
            nextgoal = _nextgoal_;
            levelfrom = _levelfrom_;
            levelto = _levelto_;
            exp = _exp_;
            gold = _gold_;
            bloodgem = _bloodgem_;
        }
        
        /// <summary>
        /// Hands the whole instance, not individual fields, to RangeLevelData.RangeResult.
        /// </summary>
        override protected void process() {
            RangeLevelData.RangeResult(this);
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        /// <summary>
        /// These seven writes must stay in the same order as the seven reads in unmarshal. Adding a
        /// field in only one of the two places shifts every later value by one int.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( score );
            _os_.marshal( nextgoal );
            _os_.marshal( levelfrom );
            _os_.marshal( levelto );
            _os_.marshal( exp );
            _os_.marshal( gold );
            _os_.marshal( bloodgem );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            score = _os_.unmarshal_int(  );
            nextgoal = _os_.unmarshal_int(  );
            levelfrom = _os_.unmarshal_int(  );
            levelto = _os_.unmarshal_int(  );
            exp = _os_.unmarshal_int(  );
            gold = _os_.unmarshal_int(  );
            bloodgem = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScRangeResult)
            {
                ScRangeResult _o_ = (ScRangeResult)_o1_;
                if ( score != _o_.score ) return false;
                if ( nextgoal != _o_.nextgoal ) return false;
                if ( levelfrom != _o_.levelfrom ) return false;
                if ( levelto != _o_.levelto ) return false;
                if ( exp != _o_.exp ) return false;
                if ( gold != _o_.gold ) return false;
                if ( bloodgem != _o_.bloodgem ) return false;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Plain sum of the fields: score 100, gold 50 and the rest 0 give 150, the same as score
        /// 50 and gold 100.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += score;  
            _h_ += nextgoal;  
            _h_ += levelfrom;  
            _h_ += levelto;  
            _h_ += exp;  
            _h_ += gold;  
            _h_ += bloodgem;  
            return _h_;
        }
        
        /// <summary>
        /// Each value gets a trailing comma, so all zeros print as "(0,0,0,0,0,0,0,)".
        /// </summary>
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(score).Append(",");
            _sb_.Append(nextgoal).Append(",");
            _sb_.Append(levelfrom).Append(",");
            _sb_.Append(levelto).Append(",");
            _sb_.Append(exp).Append(",");
            _sb_.Append(gold).Append(",");
            _sb_.Append(bloodgem).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// The first field whose difference is nonzero decides the result. With equal scores,
        /// nextgoal 10 against 12 returns -2 without reading levelfrom or anything after it.
        /// </summary>
        public int CompareTo(ScRangeResult _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = score - _o_.score;
            if (0 != _c_) return _c_;
            _c_ = nextgoal - _o_.nextgoal;
            if (0 != _c_) return _c_;
            _c_ = levelfrom - _o_.levelfrom;
            if (0 != _c_) return _c_;
            _c_ = levelto - _o_.levelto;
            if (0 != _c_) return _c_;
            _c_ = exp - _o_.exp;
            if (0 != _c_) return _c_;
            _c_ = gold - _o_.gold;
            if (0 != _c_) return _c_;
            _c_ = bloodgem - _o_.bloodgem;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScRangeResult(); }
        }
    }
}
