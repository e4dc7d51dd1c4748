/*
 * Reports a failed capacity enlargement as one integer retcode, with RET_NOMONEY and RET_FULL as
 * the named values. The int is the whole payload, read and written in a single step, and
 * processing forwards the message to SocietyManager.Response. Equality, hashing and ordering
 * depend on retcode alone.
 */
using UnityEngine;
using xio;

namespace com.syvanex.society
{
	public class ScEnlargeCapacityFailed : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310757;
	
		/// <summary>
		/// retcode values are 1 for RET_NOMONEY and 2 for RET_FULL; no other values are named here.
		/// </summary>
		public const int RET_NOMONEY = 1;
		public const int RET_FULL = 2;
		public int retcode;
	
		public ScEnlargeCapacityFailed()
		{
		}
	
		public ScEnlargeCapacityFailed( int _retcode_ )
		{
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
		    // With a single-field payload, unmarshal must read exactly one int to stay aligned
		    // with this write.
		    _os_.marshal(retcode);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    retcode = _os_.unmarshal_int();
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScEnlargeCapacityFailed) 
		    {
				ScEnlargeCapacityFailed _o_ = (ScEnlargeCapacityFailed) _o1_;
				if (retcode != _o_.retcode) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    // The hash equals retcode, so RET_FULL hashes to 2.
		    __h__ += retcode;
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    __sb__.Append( retcode ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	    
		public int CompareTo(ScEnlargeCapacityFailed _o_) 
		{
		    if ( _o_ == this ) return 0;
		    int _c_ = 0;
		    // RET_NOMONEY minus RET_FULL gives -1, so NOMONEY sorts first.
		    _c_ = retcode - _o_.retcode;
		    if ( 0 != _c_ ) return _c_;
		    return _c_;
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScEnlargeCapacityFailed();
		    }
		}
	}
}
