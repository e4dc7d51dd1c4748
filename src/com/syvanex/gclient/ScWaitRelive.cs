/*
 * Carries an int, waittime, and when processed hands it to ClientManager.WaitRelive, but only if a
 * level exists and is not disposed. The value crosses the stream as one int. The nested Factory
 * provides the empty instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScWaitRelive : Protocol
    {
        public const int PROTOCOL_TYPE = 1441920;
    	
    	public int waittime;
    	
        protected override void process() 
        {
        	// The null test comes first, so disposed is never read on a missing level. With no
        	// live level, the message is dropped.
        	if (Level.Instance != null && !Level.Instance.disposed)
        	{
        		ClientManager.WaitRelive(waittime);
        	}
        }

        public ScWaitRelive()
        {
        }

        public ScWaitRelive(int _waittime_)
        {
            waittime = _waittime_;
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
            _os_.marshal(waittime); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // waittime is the sole payload field, read as the int that marshal wrote.
            waittime = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScWaitRelive)
        	{
        		ScWaitRelive _o_ = (ScWaitRelive)_o1_;
                if(waittime != _o_.waittime) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	// The hash is waittime itself, so equal messages hash alike.
        	_h_ += waittime;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	// A waittime of 5 prints "(5,)".
        	_sb_.Append(waittime).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScWaitRelive _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // The difference of waittime values gives the order. For example, 5 against 8 gives
            // -3.
            _c_ = waittime - _o_.waittime;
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
	            return new ScWaitRelive(); 
	        }
	    }
	}
}
