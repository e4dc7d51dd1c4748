/*
 * Wraps an invitee id and a rank type as a network protocol message with type code 1245220.
 * marshal writes the two ints in field order and unmarshal reads them back in that same order, so
 * any change to one must be mirrored in the other. Equals, GetHashCode and CompareTo all work on
 * the same two fields, and the nested Factory hands out blank instances.
 */
namespace com.syvanex.fight
{
	public class CsRankInvite : xio.Protocol
	{
		public int inviteeid;
		public int ranktype;
		/// <summary>
		/// Must stay equal to the value getType returns, since both identify this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 1245220;
		/// <summary>
		/// Values declared for ranktype; nothing in this class checks the field against them.
		/// </summary>
		public const int TYPE_NORMAL = 0;
		public const int TYPE_SUPER = 1;

		public CsRankInvite()
		{
		}

		public CsRankInvite(int _inviteeid_, int _ranktype_)
		{
			this.inviteeid = _inviteeid_;
			this.ranktype = _ranktype_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245220;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// inviteeid goes first and ranktype second; unmarshal relies on exactly this order.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.inviteeid);
			_os_.marshal(this.ranktype);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.inviteeid = _os_.unmarshal_int();
			this.ranktype = _os_.unmarshal_int();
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
				// The is test is false for null, so a null argument returns false rather than
				// throwing.
				if (_o1_ is com.syvanex.fight.CsRankInvite)
				{
					com.syvanex.fight.CsRankInvite csRankInvite = (com.syvanex.fight.CsRankInvite)_o1_;
					if (this.inviteeid != csRankInvite.inviteeid)
					{
						result = false;
						return result;
					}
					if (this.ranktype != csRankInvite.ranktype)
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
		/// Adds the same fields Equals compares, so equal instances hash alike; inviteeid 7 with
		/// ranktype 1 gives 8.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.inviteeid;
			num += this.ranktype;
			return num;
		}

		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.inviteeid).Append(",");
			stringBuilder.Append(this.ranktype).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Orders by inviteeid and looks at ranktype only on a tie: (3,1) against (3,0) returns 1.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsRankInvite _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.inviteeid - _o_.inviteeid;
				if (num != 0)
				{
					result = num;
				}
				else
				{
					num = this.ranktype - _o_.ranktype;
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
				return new com.syvanex.fight.CsRankInvite();
			}
		}
	}
}
