/*
 * Sends one id as a protocol message with type code 1245200. marshal and unmarshal move that
 * single int, and equality, hashing and ordering are all based on it.
 */
namespace com.syvanex.fight
{
	public class CsStart : xio.Protocol
	{
		public int id;
		public const int PROTOCOL_TYPE = 1245200;

		public CsStart()
		{
		}

		public CsStart(int _id_)
		{
			this.id = _id_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245200;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// The single int is the entire payload, matching the single read in unmarshal.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.id);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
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
				// null and other types fail this check and return false.
				if (_o1_ is com.syvanex.fight.CsStart)
				{
					com.syvanex.fight.CsStart csStart = (com.syvanex.fight.CsStart)_o1_;
					if (this.id != csStart.id)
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
		/// The hash is the id itself; id 8 hashes to 8.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.id;
			return num;
		}

		/// <summary>
		/// id 8 prints as "(8,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.id).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns the difference of the ids, so id 2 against id 7 gives -5.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsStart _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.id - _o_.id;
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
				return new com.syvanex.fight.CsStart();
			}
		}
	}
}
