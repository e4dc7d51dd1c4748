/*
 * Defines a protocol message with type code 1245216 that has no payload. Serialising leaves the
 * stream unchanged, and all instances are equal, hash to 0 and compare as 0.
 */
namespace com.syvanex.fight
{
	public class CsRepareLastEquips : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245216;

		public CsRepareLastEquips()
		{
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245216;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Nothing to write; the stream is returned as it was received.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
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
				// Any instance of this type equals any other because there are no fields.
				if (_o1_ is com.syvanex.fight.CsRepareLastEquips)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Fixed at 0, consistent with every instance being equal.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			return num;
		}

		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns 0 in every case, since no field can order two instances.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsRepareLastEquips _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				result = num;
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
				return new com.syvanex.fight.CsRepareLastEquips();
			}
		}
	}
}
