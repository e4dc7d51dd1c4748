/*
 * Answers a join request with retcode and id as two ints, with retcode written and read first.
 * Processing passes the message to SocietyManager.Response, and the four ERR_ constants name
 * values retcode can take. Equality, hashing, text and ordering all use retcode and then id.
 */
using xio;

namespace com.syvanex.society
{
	public class ScJoinRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310725;
	
		/// <summary>
		/// Named retcode values 1 to 4: ERR_FULL, ERR_REJECT, ERR_REQUESTED and ERR_NOSUCH_SOCIETY.
		/// </summary>
		public const int ERR_FULL = 1;
		public const int ERR_REJECT = 2;
		public const int ERR_REQUESTED = 3;
		public const int ERR_NOSUCH_SOCIETY = 4;
		/// <summary>
		/// Written before id, so the two cannot be reordered on one side only.
		/// </summary>
		public int retcode;
		public int id;
	
		public ScJoinRet()
		{
		}
	
		public ScJoinRet( int _retcode_, int _id_ )
		{
		    this.retcode = _retcode_;
		    this.id = _id_;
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
		    return true;
		}
	
		/* marshal/unmarshal methods */
		public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    // The order here is retcode then id, and unmarshal reads them in that same order.
		    _os_.marshal(retcode);
		    _os_.marshal(id);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    retcode = _os_.unmarshal_int();
		    id = _os_.unmarshal_int();
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScJoinRet) 
		    {
				ScJoinRet _o_ = (ScJoinRet) _o1_;
				if (retcode != _o_.retcode) return false;
				if (id != _o_.id) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    __h__ += retcode;
		    // The hash adds both fields, so retcode 4 with id 12 gives 16.
		    __h__ += id;
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    __sb__.Append( retcode ).Append(",");
		    // retcode 4 with id 12 prints "(4,12,)".
		    __sb__.Append( id ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	    
		public int CompareTo(ScJoinRet _o_) 
		{
		    if ( _o_ == this ) return 0;
		    int _c_ = 0;
		    // retcode dominates the ordering, and id only separates messages with equal codes.
		    _c_ = retcode - _o_.retcode;
		    if ( 0 != _c_ ) return _c_;
		    _c_ = id - _o_.id;
		    if ( 0 != _c_ ) return _c_;
		    return _c_;
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScJoinRet();
		    }
		}
	}
}
