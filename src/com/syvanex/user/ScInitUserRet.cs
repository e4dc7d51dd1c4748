/*
 * Carries a single int, retcode, as a message. marshal writes it to an OctetsStream, unmarshal
 * reads it back, and the nested Factory supplies the blank instance that unmarshal fills.
 * Equality, hashing, ordering and the text form all depend on retcode alone.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScInitUserRet : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114116;
        
        /// <summary>
        /// Constants kept next to retcode, with values 0 and 1; nothing in this class compares
        /// retcode to them.
        /// </summary>
        public  const  int  SUCCESS  =  0 ;
        public  const  int  ERR_NAME_DUPLICATE  =  1 ;
        
        public int retcode ;
        
        
        public ScInitUserRet() {
        }
        
        public ScInitUserRet( int _retcode_ ) {
            retcode = _retcode_;
        }
        
        override protected void process() {}

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        /// <summary>
        /// Writes exactly one int. unmarshal must read the same single int, or later data in the
        /// stream is read from the wrong position.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( retcode );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            retcode = _os_.unmarshal_int(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScInitUserRet)
            {
                ScInitUserRet _o_ = (ScInitUserRet)_o1_;
                if ( retcode != _o_.retcode ) return false;
                return true;
            }
            return false;
        }
        
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += retcode;  
            return _h_;
        }
        
        /// <summary>
        /// Each field is followed by a comma, so retcode 1 gives "(1,)".
        /// </summary>
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(retcode).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        
        /// <summary>
        /// Returns the difference of the retcode values, so its sign gives the order: 5 against 3
        /// gives 2.
        /// </summary>
        public int CompareTo(ScInitUserRet _o_) {
            if( _o_ == this ) return 0;
            int _c_ = 0;
            _c_ = retcode - _o_.retcode;
            if (0 != _c_) return _c_;
            return _c_;
        }

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScInitUserRet(); }
        }
    }
}
