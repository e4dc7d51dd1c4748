/*
 * Wraps a return code and an inviter id as a protocol message with type code 1245222. The two ints
 * are written by marshal and read by unmarshal in the same order, retcode first. Equality,
 * hashing, ordering and the text form all use these two fields, and Factory produces empty
 * instances.
 */
namespace com.syvanex.fight
{
	public class CsRankInviteResp : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245222;
		/// <summary>
		/// Values declared for retcode; the class itself does not restrict the field to them.
		/// </summary>
		public const int ACCEPT = 0;
		public const int REJECT = 1;
		public int retcode;
		public int inviterid;

		public CsRankInviteResp()
		{
		}

		public CsRankInviteResp(int _retcode_, int _inviterid_)
		{
			this.retcode = _retcode_;
			this.inviterid = _inviterid_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245222;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// The order here, retcode then inviterid, must match unmarshal or the values arrive
		/// swapped.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.retcode);
			_os_.marshal(this.inviterid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.retcode = _os_.unmarshal_int();
			this.inviterid = _os_.unmarshal_int();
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
				// Anything that is not this type, including null, falls through to false.
				if (_o1_ is com.syvanex.fight.CsRankInviteResp)
				{
					com.syvanex.fight.CsRankInviteResp csRankInviteResp = (com.syvanex.fight.CsRankInviteResp)_o1_;
					if (this.retcode != csRankInviteResp.retcode)
					{
						result = false;
						return result;
					}
					if (this.inviterid != csRankInviteResp.inviterid)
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
		/// Plain sum of both fields; retcode 1 and inviterid 42 give 43, matching Equals so equal
		/// objects share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.retcode;
			num += this.inviterid;
			return num;
		}

		/// <summary>
		/// Each value is followed by a comma, so retcode 1 and inviterid 42 print as "(1,42,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.retcode).Append(",");
			stringBuilder.Append(this.inviterid).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// retcode decides first; inviterid breaks ties only when the return codes are the same.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsRankInviteResp _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.retcode - _o_.retcode;
				if (num != 0)
				{
					result = num;
				}
				else
				{
					num = this.inviterid - _o_.inviterid;
					if (num != 0)
					{
						result = num;
					}
					else
					{
						result = num;
					}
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
				return new com.syvanex.fight.CsRankInviteResp();
			}
		}
	}
}
