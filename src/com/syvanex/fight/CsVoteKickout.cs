/*
 * Carries a room id, the id of the player to remove and a reason code as a protocol message with
 * type code 1245255. marshal writes the three ints in field order and unmarshal reads them in that
 * same order, so the two must change together. Equals, GetHashCode and CompareTo work over the
 * same three fields, and Factory supplies blank instances.
 */
namespace com.syvanex.fight
{
	public class CsVoteKickout : xio.Protocol
	{
		public int roomid;
		public int kickoutid;
		public int reason;
		public const int PROTOCOL_TYPE = 1245255;

		public CsVoteKickout()
		{
		}

		public CsVoteKickout(int _roomid_, int _kickoutid_, int _reason_)
		{
			this.roomid = _roomid_;
			this.kickoutid = _kickoutid_;
			this.reason = _reason_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245255;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Order on the wire is roomid, kickoutid, reason; unmarshal expects exactly this sequence.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			_os_.marshal(this.kickoutid);
			_os_.marshal(this.reason);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.kickoutid = _os_.unmarshal_int();
			this.reason = _os_.unmarshal_int();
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
				// A null or differently typed argument fails this check and returns false.
				if (_o1_ is com.syvanex.fight.CsVoteKickout)
				{
					com.syvanex.fight.CsVoteKickout csVoteKickout = (com.syvanex.fight.CsVoteKickout)_o1_;
					// Fields are compared in declared order and the first mismatch returns false
					// at once.
					if (this.roomid != csVoteKickout.roomid)
					{
						result = false;
						return result;
					}
					if (this.kickoutid != csVoteKickout.kickoutid)
					{
						result = false;
						return result;
					}
					if (this.reason != csVoteKickout.reason)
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
		/// Sum of all three fields: room 10, kickoutid 3, reason 1 give 14; equal instances
		/// therefore share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.roomid;
			num += this.kickoutid;
			num += this.reason;
			return num;
		}

		/// <summary>
		/// Room 10, kickoutid 3, reason 1 print as "(10,3,1,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.roomid).Append(",");
			stringBuilder.Append(this.kickoutid).Append(",");
			stringBuilder.Append(this.reason).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Orders by roomid, then kickoutid, then reason, moving on only when the earlier field
		/// ties; (10,3,1) against (10,3,4) returns -3.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsVoteKickout _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.roomid - _o_.roomid;
				if (num != 0)
				{
					result = num;
				}
				else
				{
					num = this.kickoutid - _o_.kickoutid;
					if (num != 0)
					{
						result = num;
					}
					else
					{
						num = this.reason - _o_.reason;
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
			}
			return result;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			/// <summary>
			/// Each call returns a new instance with all fields at 0.
			/// </summary>
			public xio.Protocol Create()
			{
				return new com.syvanex.fight.CsVoteKickout();
			}
		}
	}
}
