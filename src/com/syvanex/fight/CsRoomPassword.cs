/*
 * Carries a room id and a password string as a protocol message with type code 1245247. marshal
 * writes the int and then the string in UTF-16, and unmarshal reads them in the same order with
 * the same encoding. Equals and GetHashCode use both fields, ToString prints only the password
 * length, and there is no CompareTo.
 */
using System;

namespace com.syvanex.fight
{
	public class CsRoomPassword : xio.Protocol
	{
		public int roomid;
		public string password;
		public const int PROTOCOL_TYPE = 1245247;

		/// <summary>
		/// Starts the password as empty so a blank instance can be compared, hashed or printed
		/// without a null reference.
		/// </summary>
		public CsRoomPassword()
		{
			this.password = string.Empty;
		}

		/// <summary>
		/// The password is kept as given; Equals, GetHashCode and ToString call members on it, so
		/// null must not be passed.
		/// </summary>
		public CsRoomPassword(int _roomid_, string _password_)
		{
			this.roomid = _roomid_;
			this.password = _password_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245247;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			// The "utf-16" name must match the one used in unmarshal, or the text decodes
			// differently.
			_os_.marshal(this.password, "utf-16");
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.password = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			bool result;
			if (_o1_ == this)
			{
				result = true;
			}
			else
			{
				if (_o1_ is com.syvanex.fight.CsRoomPassword)
				{
					com.syvanex.fight.CsRoomPassword csRoomPassword = (com.syvanex.fight.CsRoomPassword)_o1_;
					if (this.roomid != csRoomPassword.roomid)
					{
						result = false;
						return result;
					}
					// Ordinal, case-sensitive string comparison.
					if (!this.password.Equals(csRoomPassword.password))
					{
						result = false;
						return result;
					}
					result = true;
					return result;
				}
				result = false;
			}
			return result;
		}

		public override int GetHashCode()
		{
			int num = 0;
			num += this.roomid;
			num += this.password.GetHashCode();
			return num;
		}

		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.roomid).Append(",");
			// Only "T" and the length are printed: roomid 12 with password "abc" shows "(12,T3,)".
			stringBuilder.Append("T").Append(this.password.Length).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new com.syvanex.fight.CsRoomPassword();
			}
		}
	}
}
