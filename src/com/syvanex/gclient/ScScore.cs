/*
 * Carries one role's id, kill count, death count and score as four ints. On processing it passes
 * them to ClientManager.Score, but only while a level exists and is not disposed. marshal and
 * unmarshal both use the order roleid, killnum, deathtimes, score, and that order is the whole
 * wire layout. The nested Factory provides the empty instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScScore : Protocol
    {
        public const int PROTOCOL_TYPE = 1441917;
    	
    	public int roleid;
    	public int killnum;
    	public int deathtimes;
    	public int score;
    	
        protected override void process() 
        {
        	// Drops the update when Level.Instance is null or disposed, so nothing reaches
        	// ClientManager when no live level is present. The null test must stay first.
        	if (Level.Instance != null && !Level.Instance.disposed)
        	{
        		ClientManager.Score(roleid, killnum, deathtimes, score);
        	}
        }

        public ScScore()
        {
        }

        public ScScore(int _roleid_, int _killnum_, int _deathtimes_, int _score_)
        {
            roleid = _roleid_;
            killnum = _killnum_;
            deathtimes = _deathtimes_;
            score = _score_;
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
            _os_.marshal(roleid); 
            _os_.marshal(killnum); 
            _os_.marshal(deathtimes); 
            _os_.marshal(score); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Must mirror marshal's order. Swapping two reads would silently assign one field's
            // int to another field.
            roleid = _os_.unmarshal_int(); 
            killnum = _os_.unmarshal_int(); 
            deathtimes = _os_.unmarshal_int(); 
            score = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScScore)
        	{
        		ScScore _o_ = (ScScore)_o1_;
                if(roleid != _o_.roleid) return false;
                if(killnum != _o_.killnum) return false;
                if(deathtimes != _o_.deathtimes) return false;
                if(score != _o_.score) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	// The hash is the sum of all four fields. For example, 7, 3, 2 and 150 hash to 162.
        	_h_ += roleid;
        	_h_ += killnum;
        	_h_ += deathtimes;
        	_h_ += score;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	_sb_.Append(roleid).Append(",");
        	_sb_.Append(killnum).Append(",");
        	_sb_.Append(deathtimes).Append(",");
        	_sb_.Append(score).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScScore _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Compares field by field in declaration order and returns at the first nonzero
            // difference. A roleid tie falls through to killnum, then deathtimes, then score. For
            // example, (1,5,…) against (1,2,…) returns 3.
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            _c_ = killnum - _o_.killnum;
            if (0 != _c_) return _c_;
            _c_ = deathtimes - _o_.deathtimes;
            if (0 != _c_) return _c_;
            _c_ = score - _o_.score;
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
	            return new ScScore(); 
	        }
	    }
	}
}
