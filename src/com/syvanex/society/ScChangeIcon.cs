/*
 * Carries two integers, icon and flag, as a network message that is written and read as two ints
 * in that order. When processed, it is handed to SocietyManager.Response. Equality, hashing,
 * ordering and text output all use the same two fields, and the nested Factory supplies a blank
 * instance whose fields unmarshal then overwrites.
 */
using UnityEngine;
using xio;

namespace com.syvanex.society
{
	public class ScChangeIcon : xio.Protocol
	{
		/// <summary>
		/// Numeric id that getType returns for this message kind.
		/// </summary>
		public const int PROTOCOL_TYPE = 1310761;
	
		public int icon;
		public int flag;
	
		public ScChangeIcon()
		{
		}
	
		public ScChangeIcon( int _icon_, int _flag_ )
		{
		    this.icon = _icon_;
		    this.flag = _flag_;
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
		    // Field order here must match unmarshal exactly; swapping it on one side only would
		    // read icon into flag on the other.
		    _os_.marshal(icon);
		    _os_.marshal(flag);
		    return _os_;
		}
	    
		public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) 
		{
		    icon = _os_.unmarshal_int();
		    flag = _os_.unmarshal_int();
		    return _os_;
		}
	
		/* equals: equals judge method */
		public override bool Equals( object _o1_ ) 
		{
		    if ( _o1_ == this ) return true;
		    if (_o1_ is ScChangeIcon) 
		    {
				ScChangeIcon _o_ = (ScChangeIcon) _o1_;
				if (icon != _o_.icon) return false;
				if (flag != _o_.flag) return false;
				return true;
		    }
		    return false;
		}
	    
		/* HashCode ... */
		public override int GetHashCode() 
		{
		    int __h__ = 0;
		    // The hash is the plain sum, so icon 3 with flag 4 and icon 4 with flag 3 both give 7.
		    __h__ += icon;
		    __h__ += flag;
		    return __h__;
		}
		
		public override string ToString() 
		{
		    System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		    __sb__.Append("(");
		    // For icon 3 and flag 4 this builds "(3,4,)", trailing comma included.
		    __sb__.Append( icon ).Append(",");
		    __sb__.Append( flag ).Append(",");
		    __sb__.Append(")");
		    return __sb__.ToString();
		}
	    
		public int CompareTo(ScChangeIcon _o_) 
		{
		    if ( _o_ == this ) return 0;
		    int _c_ = 0;
		    // Orders by icon first and looks at flag only when the icons are equal.
		    _c_ = icon - _o_.icon;
		    if ( 0 != _c_ ) return _c_;
		    _c_ = flag - _o_.flag;
		    if ( 0 != _c_ ) return _c_;
		    return _c_;
		}
	
		public class Factory : com.syvanex.io.IFactory
		{
		    public Protocol Create()
		    {
		        return new ScChangeIcon();
		    }
		}
	}
}
