/*
 * Carries an int id followed by a user Property, and hands the message to SocietyManager.Response.
 * The default constructor creates the Property so that unmarshal can fill it in place, and
 * validation defers entirely to that Property. Equality and hashing combine id with the Property's
 * own Equals and GetHashCode.
 */
using xio;

namespace com.syvanex.society
{
	public class ScNewMemberJoin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310731;
	
		public int id;
		public com.syvanex.user.Property props;
	
		public ScNewMemberJoin()
		{
		    // unmarshal calls props.unmarshal rather than assigning a new object, so this instance
		    // must exist first.
		    this.props = new com.syvanex.user.Property();
		}
	
		public ScNewMemberJoin( int _id_, com.syvanex.user.Property _props_ )
		{
		    this.id = _id_;
		    this.props = _props_;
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
		    // The message is valid exactly when its Property is valid, and id is not checked.
		    if (!props._validator_()) return false;
	
		    return true;
		}
	
		/* marshal/unmarshal methods */
		public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    _os_.marshal(id);
		    _os_.marshal(props);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    id = _os_.unmarshal_int();
		    // Reads into the existing Property after id, mirroring the id-then-props order in
		    // marshal.
		    props.unmarshal(_os_);
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScNewMemberJoin) 
		    {
				ScNewMemberJoin _o_ = (ScNewMemberJoin) _o1_;
				if (id != _o_.id) return false;
				if (!props.Equals(_o_.props)) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    __h__ += id;
		    __h__ += props.GetHashCode();
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    __sb__.Append( id ).Append(",");
		    // props appears through its own ToString.
		    __sb__.Append( props ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScNewMemberJoin();
		    }
		}
	}
}
