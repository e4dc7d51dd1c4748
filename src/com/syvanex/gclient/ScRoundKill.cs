/*
 * Carries two kill counts, policekill then terristkill, as consecutive ints, and forwards them
 * unchanged to ClientManager.RoundKill when processed. The field order in marshal and unmarshal is
 * the whole wire layout, so the two methods must change together. The nested Factory supplies the
 * empty instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScRoundKill : Protocol
    {
        public const int PROTOCOL_TYPE = 1441941;
    	
    	public int policekill;
    	public int terristkill;
    	
        protected override void process() 
        {
			// No level guard here, so the call runs on every receipt.
			ClientManager.RoundKill(policekill, terristkill);
        }

        public ScRoundKill()
        {
        }

        public ScRoundKill(int _policekill_, int _terristkill_)
        {
            policekill = _policekill_;
            terristkill = _terristkill_;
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
            _os_.marshal(policekill); 
            _os_.marshal(terristkill); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads in the order marshal wrote: policekill first, then terristkill. Swapping the
            // two reads would silently exchange the counts.
            policekill = _os_.unmarshal_int(); 
            terristkill = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScRoundKill)
        	{
        		ScRoundKill _o_ = (ScRoundKill)_o1_;
                if(policekill != _o_.policekill) return false;
                if(terristkill != _o_.terristkill) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	_h_ += policekill;
        	// A plain sum, so swapped counts such as 2,5 and 5,2 both hash to 7. Equals still
        	// tells them apart.
        	_h_ += terristkill;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	_sb_.Append(policekill).Append(",");
        	_sb_.Append(terristkill).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScRoundKill _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Compares policekill first and falls through to terristkill only on a tie. For
            // example, (4,1) against (4,3) ties at 0 and then gives 1 - 3 = -2.
            _c_ = policekill - _o_.policekill;
            if (0 != _c_) return _c_;
            _c_ = terristkill - _o_.terristkill;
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
	            return new ScRoundKill(); 
	        }
	    }
	}
}
