/*
 * Carries one int, remaintime, which crosses the stream as a single int and is passed to
 * ClientManager.RoundPrepare when processed. The nested Factory yields the empty instance that
 * unmarshal fills. Equals, GetHashCode and CompareTo all go by remaintime alone.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScRoundPrepare : Protocol
    {
        public const int PROTOCOL_TYPE = 1441939;
    	
    	public int remaintime;
    	
        protected override void process() 
        {
			// No guard on Level.Instance, so this runs on every receipt regardless of level state.
			ClientManager.RoundPrepare(remaintime);
        }

        public ScRoundPrepare()
        {
        }

        public ScRoundPrepare(int _remaintime_)
        {
            remaintime = _remaintime_;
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
            _os_.marshal(remaintime); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // remaintime is the only field, so the payload is exactly the one int that marshal
            // wrote.
            remaintime = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScRoundPrepare)
        	{
        		ScRoundPrepare _o_ = (ScRoundPrepare)_o1_;
                if(remaintime != _o_.remaintime) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	_h_ += remaintime;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	// The output keeps a trailing comma before the closing parenthesis, so a remaintime of
        	// 30 prints "(30,)".
        	_sb_.Append(remaintime).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScRoundPrepare _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // The sign of this remaintime minus the other's decides the order. For example, 10
            // against 25 gives -15.
            _c_ = remaintime - _o_.remaintime;
            if (0 != _c_) return _c_;
            return _c_;
        }

		public class Factory : IFactory
	    {
	        public Factory() 
	        {
	        }

	        public Protocol Create() 
	        {
	            return new ScRoundPrepare(); 
	        }
	    }
	}
}
