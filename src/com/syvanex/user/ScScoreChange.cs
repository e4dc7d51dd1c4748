/*
 * Holds a single int, score, that marshal writes to and unmarshal reads from an OctetsStream.
 * Equals, GetHashCode, ToString and CompareTo are all based on score. The nested Factory returns
 * the empty instance that unmarshal fills.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScScoreChange : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114126;
        
        public int score ;
        
        
        public ScScoreChange() {
        }
        
        /// <summary>
        /// Sets score directly. The parameterless constructor leaves it at 0.
        /// </summary>
        public ScScoreChange( int _score_ ) {
            score = _score_;
        }
        
        override protected void process() {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        /// <summary>
        /// Puts one int on the stream. unmarshal must read exactly one int to stay aligned with
        /// whatever follows.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( score );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            score = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScScoreChange)
            {
                ScScoreChange _o_ = (ScScoreChange)_o1_;
                if ( score != _o_.score ) return false;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// The hash equals score itself, so 250 hashes to 250.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += score;  
            return _h_;
        }
        
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(score).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// Returns score minus the other's score: 250 against 300 gives -50.
        /// </summary>
        public int CompareTo(ScScoreChange _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = score - _o_.score;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScScoreChange(); }
        }
    }
}
