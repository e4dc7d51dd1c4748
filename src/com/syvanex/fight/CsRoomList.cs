/*
 * Carries one line index as a protocol message with type code 1245209. marshal writes the int and
 * unmarshal reads it back, and equality, hashing and ordering all use that field.
 */
namespace com.syvanex.fight
{
	public class CsRoomList : xio.Protocol
	{
		public int lineidx;
		public const int PROTOCOL_TYPE = 1245209;

		public CsRoomList()
		{
		}

		public CsRoomList(int _lineidx_)
		{
			this.lineidx = _lineidx_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245209;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// One int is the whole payload, so a reader must consume exactly four bytes' worth of int
		/// for this message.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.lineidx);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.lineidx = _os_.unmarshal_int();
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
				// A null or foreign-typed argument makes this test false.
				if (_o1_ is com.syvanex.fight.CsRoomList)
				{
					com.syvanex.fight.CsRoomList csRoomList = (com.syvanex.fight.CsRoomList)_o1_;
					if (this.lineidx != csRoomList.lineidx)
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

		/// <summary>
		/// The hash equals lineidx itself; lineidx 3 hashes to 3.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.lineidx;
			return num;
		}

		/// <summary>
		/// lineidx 3 prints as "(3,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.lineidx).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Orders by lineidx alone; the result is the raw difference, so lineidx 5 against 2
		/// returns 3.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsRoomList _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.lineidx - _o_.lineidx;
				if (num != 0)
				{
					result = num;
				}
				else
				{
					result = num;
				}
			}
			return result;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new com.syvanex.fight.CsRoomList();
			}
		}
	}
}
