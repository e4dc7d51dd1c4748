/*
 * Carries a single text for a rolling message, written and read with the "utf-16" option of
 * OctetsStream. process passes only the content string, not the message itself, to
 * UserManager.BroadcastRollingMessage. Factory creates an instance with empty content for
 * unmarshal to overwrite.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class RollingMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851972; //0xD0004 
        public string content;

		public RollingMessage() 
		{
			content = string.Empty;
		}
		/// <summary>
		/// The argument is stored unchecked and must be non-null for Equals, GetHashCode and
		/// ToString to work.
		/// </summary>
		public RollingMessage(string _content_) 
		{		
            this.content = _content_;
		}

		protected override void process()
		{
			UserManager.BroadcastRollingMessage(content);
		}

  		public override int getType() 
  		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
			
		public override OctetsStream marshal( OctetsStream _os_ )	
		{
			_os_.marshal(content, "utf-16");
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			content = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is RollingMessage) {
				RollingMessage _o_ = (RollingMessage)_o1_;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += content.GetHashCode();
			return _h_;
		}
	
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// A 20-character content shows as (T20,), which keeps the text itself out of the
			// output.
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory 
		{ 
            public Factory() 
            {
            }
			public xio.Protocol Create() 
			{ 
				return new RollingMessage();
			}	
		}
	}
}
