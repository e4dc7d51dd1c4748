/*
 * Requests a room by id with a password. marshal writes roomid as an int and the password as
 * utf-16. unmarshal reads the same two values in the same order into an instance from
 * Factory.Create, whose password starts empty. process does nothing, and there is no CompareTo.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsJoinRoom : Protocol
	{
		public const int PROTOCOL_TYPE = 1245187;

		public int roomid;
		public String password;
		public CsJoinRoom()
		{
			password=String.Empty;;
		}

		public CsJoinRoom(int _roomid_, String _password_)
		{
			this.roomid = _roomid_;
			this.password = _password_;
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

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			// The encoding name passed here must match the one unmarshal uses, or the decoded text
			// will differ.
			_os_.marshal(this.password, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.password = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsJoinRoom)
			{
				CsJoinRoom _o_ = (CsJoinRoom) _o1_;
				if (this.roomid != _o_.roomid) return false;
				// String.Equals compares the two passwords ordinally, so case and every character
				// must match.
				if (!this.password.Equals(_o_.password)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.roomid;
			__h += this.password.GetHashCode();
			return __h;
		}

		/// <summary>
		/// Masks the password as its length, so roomid 7 with "pw" prints "(7,T2,)".
		/// </summary>
		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append("T").Append(this.password.Length).Append(",");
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
				return new CsJoinRoom();
			}
		}
	}
}
