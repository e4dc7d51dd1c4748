/*
 * Carries a ready flag and a rank type as a protocol message with type code 1245230. marshal and
 * unmarshal move the two ints through the stream in field order, ready first, so both must change
 * together. Equals, GetHashCode and CompareTo key on the same pair, and Factory creates default
 * instances.
 */
namespace com.syvanex.fight
{
	public class CsRankReady : xio.Protocol
	{
		public int ready;
		public int ranktype;
		public const int PROTOCOL_TYPE = 1245230;
		/// <summary>
		/// Values declared for the ready field; nothing here rejects other values.
		/// </summary>
		public const int READY = 0;
		public const int CANCEL_READY = 1;

		public CsRankReady()
		{
		}

		public CsRankReady(int _ready_, int _ranktype_)
		{
			this.ready = _ready_;
			this.ranktype = _ranktype_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245230;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// ready is written before ranktype; unmarshal reads them in this same order.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.ready);
			_os_.marshal(this.ranktype);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.ready = _os_.unmarshal_int();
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
				// A null or differently typed argument fails this test and returns false.
				if (_o1_ is com.syvanex.fight.CsRankReady)
				{
					com.syvanex.fight.CsRankReady csRankReady = (com.syvanex.fight.CsRankReady)_o1_;
					if (this.ready != csRankReady.ready)
					{
						result = false;
						return result;
					}
					if (this.ranktype != csRankReady.ranktype)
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
		/// Sum of ready and ranktype: ready 1 with ranktype 2 gives 3, so equal instances always
		/// hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.ready;
			num += this.ranktype;
			return num;
		}

		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.ready).Append(",");
			stringBuilder.Append(this.ranktype).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Compares ready first and uses ranktype only when ready values match; (0,5) against (1,0)
		/// returns -1.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsRankReady _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.ready - _o_.ready;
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
				return new com.syvanex.fight.CsRankReady();
			}
		}
	}
}
