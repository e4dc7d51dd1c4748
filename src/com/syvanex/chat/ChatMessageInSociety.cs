/*
 * Represents a chat line posted to a society: an int role id and a string, with the string written
 * using the "utf-16" option of OctetsStream. marshal and unmarshal share the field order roleid
 * then content, so neither method can change alone. Decoded messages go to TalkManager.Response
 * through process, and Factory creates a blank instance for unmarshal to populate.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class ChatMessageInSociety : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851997; //0xD001D 
        public int roleid;
        public string content;

		public ChatMessageInSociety() 
		{
			// An empty string rather than null lets Equals, GetHashCode and ToString run on an
			// instance that has not been decoded yet.
			content = string.Empty;
		}
		public ChatMessageInSociety(int _roleid_, string _content_) 
		{		
            this.roleid = _roleid_;
            this.content = _content_;
		}

		protected override void process()
		{
			TalkManager.Response(this);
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
            _os_.marshal(roleid);
			_os_.marshal(content, "utf-16");
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			roleid = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is ChatMessageInSociety) {
				ChatMessageInSociety _o_ = (ChatMessageInSociety)_o1_;
				if (!roleid.Equals(_o_.roleid)) return false;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			// Both fields that Equals compares feed the sum, so equal messages share a hash.
			int _h_ = 0;
			_h_ += roleid;
			_h_ += content.GetHashCode();
			return _h_;
		}
	
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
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
				return new ChatMessageInSociety();
			}	
		}
	}
}
