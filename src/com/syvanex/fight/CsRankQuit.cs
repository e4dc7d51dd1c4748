/*
 * Defines a protocol message with type code 1245227 that carries no data. marshal and unmarshal
 * leave the stream untouched, and every instance counts as equal to every other.
 */
namespace com.syvanex.fight
{
	public class CsRankQuit : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245227;

		public CsRankQuit()
		{
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245227;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// No fields, so nothing is written or read.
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
				// With no fields to compare, any instance of this type is equal.
				if (_o1_ is com.syvanex.fight.CsRankQuit)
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
		/// Constant 0, which agrees with Equals treating all instances as equal.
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
		/// Always returns 0, since there is nothing to order by.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsRankQuit _o_)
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
				return new com.syvanex.fight.CsRankQuit();
			}
		}
	}
}
