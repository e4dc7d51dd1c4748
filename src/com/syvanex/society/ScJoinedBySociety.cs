/*
 * Carries a society name as a UTF-16 string and a society icon as an int. Processing forwards the
 * message to SocietyManager.Response. The default constructor sets the name to an empty string, so
 * Equals, GetHashCode and ToString on a blank instance have a non-null string to use.
 */
using xio;

namespace com.syvanex.society
{
	public class ScJoinedBySociety : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310749;
	
		public string societyname;
		public int societyicon;
	
		public ScJoinedBySociety()
		{
		    this.societyname = string.Empty;
		}
	
		public ScJoinedBySociety( string _societyname_, int _societyicon_ )
		{
		    this.societyname = _societyname_;
		    this.societyicon = _societyicon_;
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
		    // Both sides name "utf-16", and changing the encoding in only one of marshal or
		    // unmarshal would garble the name.
		    _os_.marshal(societyname, "utf-16");
		    _os_.marshal(societyicon);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    // The name comes before the icon, and reading them in another order would misalign the
		    // stream.
		    societyname = _os_.unmarshal_String("utf-16");
		    societyicon = _os_.unmarshal_int();
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScJoinedBySociety) 
		    {
				ScJoinedBySociety _o_ = (ScJoinedBySociety) _o1_;
				if (!societyname.Equals(_o_.societyname)) return false;
				if (societyicon != _o_.societyicon) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    __h__ += societyname.GetHashCode();
		    __h__ += societyicon;
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    // Prints the name's length, not its text: name "Abc" with icon 5 gives "(T3,5,)".
		    __sb__.Append("T").Append(societyname.Length).Append(",");
		    __sb__.Append( societyicon ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScJoinedBySociety();
		    }
		}
	}
}
