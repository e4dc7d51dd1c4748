/*
 * Carries one int, id, marshalled and unmarshalled as a single int. Equals, GetHashCode, CompareTo
 * and ToString are all based on that id alone. The nested Factory returns the empty instance that
 * unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScSpawnAI : Protocol
    {
        public const int PROTOCOL_TYPE = 1441902;
    	
    	public int id;
    	
        protected override void process() 
        {
        }

        public ScSpawnAI()
        {
        }

        public ScSpawnAI(int _id_)
        {
            id = _id_;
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
            _os_.marshal(id); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // The id is the whole payload, read as the one int that marshal wrote.
            id = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScSpawnAI)
        	{
        		ScSpawnAI _o_ = (ScSpawnAI)_o1_;
                if(id != _o_.id) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	// The hash is the id itself, so equal ids give equal hashes.
        	_h_ += id;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	// An id of 12 prints "(12,)".
        	_sb_.Append(id).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScSpawnAI _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // The difference of the ids gives the order. For example, 5 against 9 gives -4.
            _c_ = id - _o_.id;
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
	            return new ScSpawnAI(); 
	        }
	    }
	}
}
