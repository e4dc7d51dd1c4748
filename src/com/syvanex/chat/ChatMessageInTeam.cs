/*
 * Carries a team chat line as a room id, a role id and the text. marshal writes the two ints and
 * then the string, and unmarshal reads them in that same order. Unlike ChatMessage and the other
 * chat types routed to TalkManager, process hands this one to FightManager.Response. Factory
 * yields an empty instance for decoding.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class ChatMessageInTeam : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851998; //0xD001E 
        public int roomid;
        public int roleid;
        public string content;

		public ChatMessageInTeam() 
		{
			content = string.Empty;
		}
		/// <summary>
		/// None of the arguments is checked; a null _content_ would make Equals, GetHashCode and
		/// ToString throw.
		/// </summary>
		public ChatMessageInTeam(int _roomid_, int _roleid_, string _content_) 
		{		
            this.roomid = _roomid_;
            this.roleid = _roleid_;
            this.content = _content_;
		}

		protected override void process()
		{
			FightManager.Response(this);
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
            _os_.marshal(roomid);
			_os_.marshal(roleid);
			_os_.marshal(content, "utf-16");
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			// Reading must follow the write order exactly: swapping roomid and roleid here would
			// silently exchange their values.
			roomid = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is ChatMessageInTeam) {
				ChatMessageInTeam _o_ = (ChatMessageInTeam)_o1_;
				if (!roomid.Equals(_o_.roomid)) return false;
				if (!roleid.Equals(_o_.roleid)) return false;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += roleid;
			_h_ += content.GetHashCode();
			return _h_;
		}
	
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(roleid).Append(",");
			// For roomid 3, roleid 12 and content "gg" the result is (3,12,T2,), with the text
			// itself replaced by its length.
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
				return new ChatMessageInTeam();
			}	
		}
	}
}
