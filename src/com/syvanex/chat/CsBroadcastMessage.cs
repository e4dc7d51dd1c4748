/*
 * Holds a broadcast request made of a text and an int channel. The string is encoded first and the
 * channel second, and unmarshal decodes them in the same order. Its process method has no body,
 * and Factory still supplies an empty instance for decoding.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class CsBroadcastMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851970; //0xD0002 
        public string content;
        public int channel;

		public CsBroadcastMessage() 
		{
			content = string.Empty;
		}
		public CsBroadcastMessage(string _content_, int _channel_) 
		{		
            this.content = _content_;
            this.channel = _channel_;
		}

		protected override void process()
		{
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
			// The string goes first and the int second; unmarshal depends on this order to split
			// the stream correctly.
			_os_.marshal(content, "utf-16");
            _os_.marshal(channel);
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			content = _os_.unmarshal_String("utf-16");
			channel = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is CsBroadcastMessage) {
				CsBroadcastMessage _o_ = (CsBroadcastMessage)_o1_;
				if (!content.Equals(_o_.content)) return false;
				if (!channel.Equals(_o_.channel)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			// Equal content and channel always give equal sums, matching Equals.
			_h_ += content.GetHashCode();
			_h_ += channel;
			return _h_;
		}
	
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Content "abc" on channel 2 prints as (T3,2,).
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(channel).Append(",");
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
				return new CsBroadcastMessage();
			}	
		}
	}
}
