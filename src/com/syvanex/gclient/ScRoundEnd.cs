/*
 * Carries a single int, winside, written and read as one int. On processing it goes to
 * ClientManager.RoundEnd with the second argument fixed to false. The nested Factory supplies an
 * empty instance for unmarshal to fill before process runs.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScRoundEnd : Protocol
    {
        public const int PROTOCOL_TYPE = 1441918;
    	
    	public int winside;
    	
        protected override void process() 
        {
			// No check on Level.Instance guards this call, so it runs on every receipt whatever
			// the level state.
			ClientManager.RoundEnd(winside, false);
        }

        public ScRoundEnd()
        {
        }

        public ScRoundEnd(int _winside_)
        {
            winside = _winside_;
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
            _os_.marshal(winside); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // winside is the whole payload, read back as the one int that marshal wrote.
            winside = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScRoundEnd)
        	{
        		ScRoundEnd _o_ = (ScRoundEnd)_o1_;
                if(winside != _o_.winside) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	// The hash is winside itself, so messages that are equal under Equals also hash alike.
        	_h_ += winside;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	_sb_.Append(winside).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScRoundEnd _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Orders by the difference of the winside values. For example, 3 against 1 gives 2, a
            // positive result, so this instance sorts after.
            _c_ = winside - _o_.winside;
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
	            return new ScRoundEnd(); 
	        }
	    }
	}
}
