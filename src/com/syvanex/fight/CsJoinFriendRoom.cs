/*
 * Carries a friend id with a password string. marshal writes friendid as an int and then the
 * password encoded as utf-16. unmarshal reads them in the same order into an empty instance from
 * Factory.Create. process does nothing, and there is no CompareTo.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsJoinFriendRoom : Protocol
	{
		public const int PROTOCOL_TYPE = 1245233;

		public int friendid;
		public String password;
		public CsJoinFriendRoom()
		{
			// Starting from an empty string keeps Equals, GetHashCode and ToString from
			// dereferencing null before unmarshal runs.
			password=String.Empty;;
		}

		/// <summary>
		/// password must not be null, since Equals, GetHashCode and ToString call members on it.
		/// </summary>
		public CsJoinFriendRoom(int _friendid_, String _password_)
		{
			this.friendid = _friendid_;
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
			_os_.marshal(this.friendid);
			_os_.marshal(this.password, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.friendid = _os_.unmarshal_int();
			this.password = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsJoinFriendRoom)
			{
				CsJoinFriendRoom _o_ = (CsJoinFriendRoom) _o1_;
				if (this.friendid != _o_.friendid) return false;
				if (!this.password.Equals(_o_.password)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.friendid;
			__h += this.password.GetHashCode();
			return __h;
		}

		/// <summary>
		/// Prints only the password's length after "T", never its text, so friendid 12 with "abcd"
		/// gives "(12,T4,)".
		/// </summary>
		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.friendid).Append(",");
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
				return new CsJoinFriendRoom();
			}
		}
	}
}
