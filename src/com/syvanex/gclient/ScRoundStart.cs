/*
 * Carries one int, remaintime, sent as a single int and passed to ClientManager.RoundStart with
 * the second argument fixed to true. The nested Factory gives the empty instance that unmarshal
 * fills before process runs. Equality, hashing and ordering all depend on remaintime alone.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScRoundStart : Protocol
    {
        public const int PROTOCOL_TYPE = 1441919;
    	
    	public int remaintime;
    	
        protected override void process() 
        {
			// No level guard, so the call fires on every receipt. The constant true here is the
			// only argument not taken from the stream.
			ClientManager.RoundStart(remaintime, true);
        }

        public ScRoundStart()
        {
        }

        public ScRoundStart(int _remaintime_)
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
            // remaintime is the sole payload field and mirrors the single int that marshal wrote.
            remaintime = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScRoundStart)
        	{
        		ScRoundStart _o_ = (ScRoundStart)_o1_;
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
        	// A remaintime of 60 prints "(60,)", keeping the trailing comma.
        	_sb_.Append(remaintime).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScRoundStart _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // The difference of remaintime values gives the order. For example, 40 against 15
            // gives 25.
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
	            return new ScRoundStart(); 
	        }
	    }
	}
}
