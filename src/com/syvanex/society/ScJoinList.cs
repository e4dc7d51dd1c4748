/*
 * Delivers join requests as a map from an int key to a user Property, and hands the message to
 * SocietyManager.Response. On the wire it is a compact count followed by key and Property pairs.
 * unmarshal reads the count, builds a Property for each entry and adds it to the map. The default
 * constructor creates the empty map that unmarshal fills, and validation succeeds only if every
 * Property validates.
 */
using System.Collections.Generic;
using xio;

namespace com.syvanex.society
{
	public class ScJoinList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310728;
	
		public Dictionary<int, com.syvanex.user.Property> requests;
	
		public ScJoinList()
		{
		    // unmarshal adds into this map without creating one, so a blank instance needs it
		    // ready and empty.
		    this.requests = new Dictionary<int, com.syvanex.user.Property>();
		}
	
		public ScJoinList( Dictionary<int, com.syvanex.user.Property> _requests_ )
		{
		    this.requests = _requests_;
		}
	
		/*  manager generated protocol process  */
		protected override void process() 
		{
		    SocietyManager.Response(this);
		}
	
		/* getType: 	Method that returns the integer name of the protocol */
		public override int getType() 
		{
		    return PROTOCOL_TYPE;
		}
	
		/* _validator_: Validation function */
		public bool _validator_() 
		{
		    foreach (KeyValuePair<int, com.syvanex.user.Property> _v_ in requests)
		    {
				// Stops at the first Property that fails, and an empty map validates as true.
				if (!_v_.Value._validator_()) return false;
		    }
	
		    return true;
		}
	
		/* marshal/unmarshal methods */
		public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    // The count is written in compact form ahead of the pairs so the reader knows how many
		    // to loop over.
		    _os_.compact_uint32(requests.Count);
	
		    foreach (KeyValuePair<int, com.syvanex.user.Property> _e_ in requests)
		    {
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
	
		    }
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
	
		    // Counts down from the decoded count, so a count of 0 leaves the map untouched.
		    for (int _s_ = _os_.uncompact_uint32(); _s_ > 0; _s_--)
		    {
				int _k_ = _os_.unmarshal_int();
				com.syvanex.user.Property _v_ = new com.syvanex.user.Property();
				_v_.unmarshal(_os_);
				// Dictionary.Add throws on a repeated key, so a duplicate key in the stream stops
				// decoding with an exception.
				requests.Add(_k_,_v_);
		    }
	
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScJoinList) 
		    {
				ScJoinList _o_ = (ScJoinList) _o1_;
				if (!requests.Equals(_o_.requests)) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    __h__ += requests.GetHashCode();
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    __sb__.Append( requests ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	    
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScJoinList();
		    }
		}
	}
}
