/*
 * Returns the outcome of creating a society as two ints, id then retcode. On processing, it passes
 * itself to SocietyManager.Response. The write order in marshal and the read order in unmarshal
 * must stay identical. Equals, GetHashCode, ToString and CompareTo all walk the fields in the same
 * id-then-retcode order.
 */
using xio;

namespace com.syvanex.society
{
	public class ScCreateRet : xio.Protocol
	{
		/// <summary>
		/// Type number that getType reports for this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 1310722;
	

		public int id;
		public int retcode;
	
		public ScCreateRet()
		{
		}
	
		public ScCreateRet( int _id_, int _retcode_ )
		{
		    this.id = _id_;
		    this.retcode = _retcode_;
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
		    // id goes first and unmarshal reads it first too, so reordering one side alone would
		    // swap the values.
		    _os_.marshal(id);
		    _os_.marshal(retcode);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    id = _os_.unmarshal_int();
		    retcode = _os_.unmarshal_int();
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScCreateRet) 
		    {
				ScCreateRet _o_ = (ScCreateRet) _o1_;
				if (id != _o_.id) return false;
				if (retcode != _o_.retcode) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    __h__ += id;
		    // The hash is a sum: id 10 with retcode 0 gives 10, the same as id 0 with retcode 10.
		    __h__ += retcode;
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    __sb__.Append( id ).Append(",");
		    __sb__.Append( retcode ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	    
		public int CompareTo(ScCreateRet _o_) 
		{
		    if ( _o_ == this ) return 0;
		    int _c_ = 0;
		    // id decides the order, retcode breaks ties, and an equal pair returns 0.
		    _c_ = id - _o_.id;
		    if ( 0 != _c_ ) return _c_;
		    _c_ = retcode - _o_.retcode;
		    if ( 0 != _c_ ) return _c_;
		    return _c_;
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScCreateRet();
		    }
		}
	}
}
