/*
 * Holds a chat line sent within a fight: a room id, a target id and the text. marshal writes
 * roomid, target and content in that order, and unmarshal reads them back identically. process has
 * no body, and Factory provides the empty instance that decoding fills.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class CsChatMessageInFight : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851999; //0xD001F 
        public int roomid;
        public int target;
        public string content;

		public CsChatMessageInFight() 
		{
			// content starts empty so that the members that call into it work before any decoding.
			content = string.Empty;
		}
		public CsChatMessageInFight(int _roomid_, int _target_, string _content_) 
		{		
            this.roomid = _roomid_;
            this.target = _target_;
            this.content = _content_;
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
			
		/// <summary>
		/// Changing the order or adding a field needs the same edit in unmarshal, since unmarshal
		/// reads each value purely by its position.
		/// </summary>
		public override OctetsStream marshal( OctetsStream _os_ )	
		{
            _os_.marshal(roomid);
            _os_.marshal(target);
			_os_.marshal(content, "utf-16");
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			roomid = _os_.unmarshal_int();
			target = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is CsChatMessageInFight) {
				CsChatMessageInFight _o_ = (CsChatMessageInFight)_o1_;
				if (!roomid.Equals(_o_.roomid)) return false;
				if (!target.Equals(_o_.target)) return false;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += target;
			_h_ += content.GetHashCode();
			return _h_;
		}
	
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(target).Append(",");
			// roomid 5, target 9 and content "ok" give (5,9,T2,); the text is represented only by
			// its length.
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
				return new CsChatMessageInFight();
			}	
		}
	}
}
