/*
 * Holds a broadcast chat line together with the sender's role id, name, VIP level, monthcard, icon
 * and rank. The two strings are encoded with the "utf-16" option of OctetsStream and the five ints
 * in plain form. They are interleaved in a fixed order that unmarshal reads back identically.
 * process passes a decoded message to TalkManager.Response, and Factory creates an instance whose
 * strings start empty for unmarshal to overwrite.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class BroadcastMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851971; //0xD0003 
        public string content;
        public int roleid;
        public string name;
        public int viplevel;
        public int monthcard;
        public int icon;
        public int rank;

		/// <summary>
		/// Starting both strings as empty rather than null keeps Equals, GetHashCode and ToString
		/// from dereferencing null on a fresh instance.
		/// </summary>
		public BroadcastMessage() 
		{
			content = string.Empty;
			name = string.Empty;
		}
		/// <summary>
		/// content and name are stored as given. They must be non-null, since Equals, GetHashCode
		/// and ToString call members on them.
		/// </summary>
		public BroadcastMessage(string _content_, int _roleid_, string _name_, int _viplevel_, int _monthcard_, int _icon_, int _rank_) 
		{		
            this.content = _content_;
            this.roleid = _roleid_;
            this.name = _name_;
            this.viplevel = _viplevel_;
            this.monthcard = _monthcard_;
            this.icon = _icon_;
            this.rank = _rank_;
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
			// The field order here is content, roleid, name, viplevel, monthcard, icon, rank, and
			// unmarshal must read the fields in exactly this order.
			_os_.marshal(content, "utf-16");
            _os_.marshal(roleid);
			_os_.marshal(name, "utf-16");
			_os_.marshal(viplevel);
			_os_.marshal(monthcard);
            _os_.marshal(icon);
            _os_.marshal(rank);
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			content = _os_.unmarshal_String("utf-16");
			roleid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			viplevel = _os_.unmarshal_int();
            monthcard = _os_.unmarshal_int();
            icon = _os_.unmarshal_int();
			rank = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is BroadcastMessage) {
				BroadcastMessage _o_ = (BroadcastMessage)_o1_;
				if (!content.Equals(_o_.content)) return false;
				if (!roleid.Equals(_o_.roleid)) return false;
				if (!name.Equals(_o_.name)) return false;
				if (!viplevel.Equals(_o_.viplevel)) return false;
                if (!monthcard.Equals(_o_.monthcard)) return false;
                if (!icon.Equals(_o_.icon)) return false;
                if (!rank.Equals(_o_.rank)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			// Every field that Equals compares is added into the sum, so equal messages give equal
			// hashes.
			_h_ += content.GetHashCode();
			_h_ += roleid;
			_h_ += name.GetHashCode();
			_h_ += viplevel;
            _h_ += monthcard;
            _h_ += icon;
            _h_ += rank;
			return _h_;
		}
	
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Strings appear only as T plus their length: content "hello" prints as T5, and the
			// text itself is not written out.
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(viplevel).Append(",");
            _sb_.Append(monthcard).Append(",");
            _sb_.Append(icon).Append(",");
            _sb_.Append(rank).Append(",");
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
				return new BroadcastMessage();
			}	
		}
	}
}
