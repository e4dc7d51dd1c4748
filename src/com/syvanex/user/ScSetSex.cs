/*
 * Transports two ints, roleid then sex, over an OctetsStream. process first passes the instance to
 * UserManager.Response and then notifies the chat container if one exists. Equality, hash, text
 * and ordering use both fields. The nested Factory yields the empty instance that unmarshal fills.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	public class ScSetSex : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114157;
		
		public int roleid ;
		public int sex ;
		
		
		public ScSetSex() {
		}
		
		public ScSetSex( int _roleid_, int _sex_ ) {
			roleid = _roleid_;
			sex = _sex_;
		}
		
		override protected void process() {
			UserManager.Response(this);
			// ChatContainer.instance may be null, so AfterSetSex is called only when it exists,
			// and always after UserManager.Response has run.
			if(ChatContainer.instance != null)
			{
				ChatContainer.instance.AfterSetSex();
			}
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_() {
			bool _valid_ = true;
			return _valid_;
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal( roleid );
			_os_.marshal( sex );
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int(  );
			sex = _os_.unmarshal_int(  );
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{ 
			if (_o1_ == this) return true;
			if (_o1_ is ScSetSex)
			{
				ScSetSex _o_ = (ScSetSex)_o1_;
				if ( roleid != _o_.roleid ) return false;
				if ( sex != _o_.sex ) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Sum of both fields: roleid 8 and sex 1 hash to 9.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;  
			_h_ += sex;  
			return _h_;
		}
		
		public override string ToString() { 
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(sex).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		/// <summary>
		/// roleid decides first, and sex counts only when roleid is equal. (8, 1) against (8, 2)
		/// gives -1.
		/// </summary>
		public int CompareTo(ScSetSex _o_) {
			if( _o_ == this ) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = sex - _o_.sex;
			if (0 != _c_) return _c_;
			return _c_;
		}

		
		public class Factory : IFactory {
			public Factory() {}
			public Protocol Create() { return new ScSetSex(); }
		}
	}
}
