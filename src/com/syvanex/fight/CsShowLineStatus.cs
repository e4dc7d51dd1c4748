/*
 * Defines a protocol message with type code 1245207 and no fields. Nothing is serialised, and all
 * instances are equal, share hash 0 and compare as 0.
 */
namespace com.syvanex.fight
{
	public class CsShowLineStatus : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245207;

		public CsShowLineStatus()
		{
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245207;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// With no payload the stream is passed back untouched.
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
				// Every instance of this type matches every other, since there are no fields.
				if (_o1_ is com.syvanex.fight.CsShowLineStatus)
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
		/// Always 0, which fits Equals treating all instances as equal.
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
		/// Returns 0 for any argument, as no field can tell two instances apart.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsShowLineStatus _o_)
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
				return new com.syvanex.fight.CsShowLineStatus();
			}
		}
	}
}
