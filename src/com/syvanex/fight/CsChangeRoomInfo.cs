/*
 * Pairs a RoomInfo with a room id as one message. marshal writes roominfo first and then roomid as
 * an int. unmarshal reads them back in that order into the RoomInfo the instance already holds.
 * Factory.Create returns an empty instance for unmarshal to fill, and process does nothing.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsChangeRoomInfo : Protocol
	{
		public const int PROTOCOL_TYPE = 1245211;

		public com.syvanex.room.RoomInfo roominfo;
		public int roomid;
		public CsChangeRoomInfo()
		{
			// Allocated here because unmarshal fills the existing roominfo in place rather than
			// assigning a new one, so a null field would fail on decode.
			roominfo = new com.syvanex.room.RoomInfo();
		}

		/// <summary>
		/// The given RoomInfo is stored as passed and must not be null, since unmarshal, Equals and
		/// GetHashCode call into it.
		/// </summary>
		public CsChangeRoomInfo(com.syvanex.room.RoomInfo _roominfo_, int _roomid_)
		{
			this.roominfo = _roominfo_;
			this.roomid = _roomid_;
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
			// Validity rests entirely on the nested RoomInfo's own _validator_.
			if (!roominfo._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roominfo);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roominfo.unmarshal(_os_);
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsChangeRoomInfo)
			{
				CsChangeRoomInfo _o_ = (CsChangeRoomInfo) _o1_;
				if (!this.roominfo.Equals(_o_.roominfo)) return false;
				if (this.roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.roominfo.GetHashCode();
			__h += this.roomid;
			return __h;
		}

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.roominfo).Append(",");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : IFactory
		{

			public Factory()
			{
			}
	
			public Protocol Create() 
			{
				return new CsChangeRoomInfo();
			}
		}
	}
}
