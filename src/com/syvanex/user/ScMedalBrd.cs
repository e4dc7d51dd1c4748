/*
 * Holds a name string and an int for transport over an OctetsStream, and process hands the
 * instance to UserManager.Response. The string is written and read as utf-16. The nested Factory
 * returns a blank instance for unmarshal to fill.
 */
using System;
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	public class ScMedalBrd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114147;
		
		public string rolename ;
		public int medalid ;
		
		
		public ScMedalBrd() {
			// Starts rolename as an empty string rather than null, so Equals, GetHashCode and
			// ToString on a fresh instance have a string to call into.
			rolename = System.String.Empty;
		}
		
		public ScMedalBrd( string _rolename_, int _medalid_ ) {
			rolename = _rolename_;
			medalid = _medalid_;
		}
		
		override protected void process() {
			UserManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_() {
			bool _valid_ = true;
			return _valid_;
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			// The encoding name here must match the one passed to unmarshal_String, or the name is
			// read back as different characters.
			_os_.marshal( rolename, "utf-16" );
			_os_.marshal( medalid );
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_) {
			rolename = _os_.unmarshal_String( "utf-16" );
			medalid = _os_.unmarshal_int(  );
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{ 
			if (_o1_ == this) return true;
			if (_o1_ is ScMedalBrd)
			{
				ScMedalBrd _o_ = (ScMedalBrd)_o1_;
				if ( !rolename.Equals( _o_.rolename ) ) return false;
				if ( medalid != _o_.medalid ) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += rolename.GetHashCode();  
			_h_ += medalid;  
			return _h_;
		}
		
		public override string ToString() { 
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints "T" plus the length of rolename, not its text: rolename "abc" with medalid 7
			// gives "(T3,7,)".
			_sb_.Append("T").Append(rolename.Length).Append(",");
			_sb_.Append(medalid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		
		public class Factory : IFactory {
			public Factory() {}
			public Protocol Create() { return new ScMedalBrd(); }
		}
	}
}
