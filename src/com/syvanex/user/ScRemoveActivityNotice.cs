/*
 * Wraps one int, noticeid, as a message that travels through an OctetsStream and is handed to
 * NoticeManager.Response in process. Equality, hash, text and ordering all derive from noticeid
 * alone. The nested Factory creates the blank instance that unmarshal fills.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScRemoveActivityNotice : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114155;
        
        public int noticeid ;
        
        
        /// <summary>
        /// Leaves noticeid at 0 until unmarshal or direct assignment sets it.
        /// </summary>
        public ScRemoveActivityNotice() {
        }
        
        public ScRemoveActivityNotice( int _noticeid_ ) {
            noticeid = _noticeid_;
        }
        
        /// <summary>
        /// Routes to NoticeManager, while several sibling messages in this namespace go to
        /// UserManager.
        /// </summary>
        override protected void process() {
            NoticeManager.Response(this);
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( noticeid );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            noticeid = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScRemoveActivityNotice)
            {
                ScRemoveActivityNotice _o_ = (ScRemoveActivityNotice)_o1_;
                if ( noticeid != _o_.noticeid ) return false;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// With a single field the hash is noticeid itself, so 42 hashes to 42.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += noticeid;  
            return _h_;
        }
        
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(noticeid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// Returns noticeid minus the other's noticeid. 7 against 7 gives 0, which matches what
        /// Equals reports for those values.
        /// </summary>
        public int CompareTo(ScRemoveActivityNotice _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = noticeid - _o_.noticeid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScRemoveActivityNotice(); }
        }
    }
}
