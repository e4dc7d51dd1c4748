/*
 * Carries round-win counts for two sides, policewinround then terristwinround, as consecutive
 * ints, and forwards both to ClientManager.RoundWin when processed. marshal and unmarshal share
 * that order as the entire wire layout. The nested Factory supplies the empty instance that
 * unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScWinRound : Protocol
    {
        public const int PROTOCOL_TYPE = 1441940;
    	
    	public int policewinround;
    	public int terristwinround;
    	
        protected override void process() 
        {
			// No level guard, so this runs on each receipt.
			ClientManager.RoundWin(policewinround, terristwinround);
        }

        public ScWinRound()
        {
        }

        public ScWinRound(int _policewinround_, int _terristwinround_)
        {
            policewinround = _policewinround_;
            terristwinround = _terristwinround_;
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
            _os_.marshal(policewinround); 
            _os_.marshal(terristwinround); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads in marshal's order, policewinround and then terristwinround. Reordering only
            // one side would swap the two counts.
            policewinround = _os_.unmarshal_int(); 
            terristwinround = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScWinRound)
        	{
        		ScWinRound _o_ = (ScWinRound)_o1_;
                if(policewinround != _o_.policewinround) return false;
                if(terristwinround != _o_.terristwinround) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	_h_ += policewinround;
        	// A plain sum, so 3,1 and 1,3 both hash to 4. Equals still separates them.
        	_h_ += terristwinround;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	// Counts of 3 and 1 print "(3,1,)".
        	_sb_.Append(policewinround).Append(",");
        	_sb_.Append(terristwinround).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScWinRound _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Compares policewinround first, and a tie falls to terristwinround. For example,
            // (2,4) against (2,1) gives 4 - 1 = 3.
            _c_ = policewinround - _o_.policewinround;
            if (0 != _c_) return _c_;
            _c_ = terristwinround - _o_.terristwinround;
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
	            return new ScWinRound(); 
	        }
	    }
	}
}
