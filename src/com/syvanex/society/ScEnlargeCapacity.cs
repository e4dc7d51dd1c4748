/*
 * Carries a society's id and a capacity value as two ints in that order. Processing hands the
 * message to SocietyManager.Response. All comparison helpers use both fields, societyid before
 * capacity, matching the wire order.
 */
using UnityEngine;
using xio;

namespace com.syvanex.society
{
	public class ScEnlargeCapacity : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310758;
	
		/// <summary>
		/// Identifies the society the capacity applies to, and is written first on the wire.
		/// </summary>
		public int societyid;
		/// <summary>
		/// Capacity value sent alongside the id, written second.
		/// </summary>
		public int capacity;
	
		public ScEnlargeCapacity()
		{
		}
	
		public ScEnlargeCapacity( int _societyid_, int _capacity_ )
		{
		    this.societyid = _societyid_;
		    this.capacity = _capacity_;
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
		    // Must mirror unmarshal, which reads societyid and then capacity.
		    _os_.marshal(societyid);
		    _os_.marshal(capacity);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    societyid = _os_.unmarshal_int();
		    capacity = _os_.unmarshal_int();
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScEnlargeCapacity) 
		    {
				ScEnlargeCapacity _o_ = (ScEnlargeCapacity) _o1_;
				if (societyid != _o_.societyid) return false;
				if (capacity != _o_.capacity) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    __h__ += societyid;
		    // The hash is societyid plus capacity, so 7 and 50 give 57.
		    __h__ += capacity;
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    __sb__.Append( societyid ).Append(",");
		    // societyid 7 with capacity 50 prints as "(7,50,)".
		    __sb__.Append( capacity ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	    
		public int CompareTo(ScEnlargeCapacity _o_) 
		{
		    if ( _o_ == this ) return 0;
		    int _c_ = 0;
		    // Compares societyid first, and checks capacity only when both messages name the same
		    // society.
		    _c_ = societyid - _o_.societyid;
		    if ( 0 != _c_ ) return _c_;
		    _c_ = capacity - _o_.capacity;
		    if ( 0 != _c_ ) return _c_;
		    return _c_;
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScEnlargeCapacity();
		    }
		}
	}
}
