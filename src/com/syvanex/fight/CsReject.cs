/*
 * Sends a single inviter id as a protocol message with type code 1245197. marshal writes the int
 * and unmarshal reads it back. Equality, hashing, ordering and the text form all depend on that
 * one field.
 */
namespace com.syvanex.fight
{
	public class CsReject : xio.Protocol
	{
		public int inviter;
		public const int PROTOCOL_TYPE = 1245197;

		public CsReject()
		{
		}

		public CsReject(int _inviter_)
		{
			this.inviter = _inviter_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245197;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// A single int is the whole payload, so unmarshal must read exactly one int.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.inviter);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.inviter = _os_.unmarshal_int();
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
				// null fails the is test and yields false.
				if (_o1_ is com.syvanex.fight.CsReject)
				{
					com.syvanex.fight.CsReject csReject = (com.syvanex.fight.CsReject)_o1_;
					if (this.inviter != csReject.inviter)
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
		/// The hash is simply the inviter value, so inviter 15 hashes to 15.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.inviter;
			return num;
		}

		/// <summary>
		/// Prints as "(15,)" for inviter 15, with a comma after the value.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.inviter).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// The sign of inviter minus the other's inviter gives the order; equal ids return 0.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsReject _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.inviter - _o_.inviter;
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
				return new com.syvanex.fight.CsReject();
			}
		}
	}
}
