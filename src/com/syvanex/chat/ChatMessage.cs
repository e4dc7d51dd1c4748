/*
 * Carries a chat line as a role id followed by its text. marshal encodes the two fields in that
 * order and unmarshal reads them back in the same order. process forwards a decoded message to
 * TalkManager.Response, and Factory supplies an empty instance for decoding.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class ChatMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851969; //0xD0001 
        public int roleid;
        public string content;

		public ChatMessage() 
		{
			content = string.Empty;
		}
		/// <summary>
		/// _content_ is kept as passed and must not be null, because Equals, GetHashCode and
		/// ToString use its members.
		/// </summary>
		public ChatMessage(int _roleid_, string _content_) 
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
else if (_o1_ is ChatMessage) {
				ChatMessage _o_ = (ChatMessage)_o1_;
				if (!roleid.Equals(_o_.roleid)) return false;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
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
			// Only the text length is shown, as T followed by the count: roleid 7 with content
			// "hi" gives (7,T2,).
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
				return new ChatMessage();
			}	
		}
	}
}
