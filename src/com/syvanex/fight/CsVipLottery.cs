/*
 * Carries one VIP level as a protocol message with type code 1245238. marshal writes that int and
 * unmarshal reads it back, and equality, hashing and ordering use only this field.
 */
namespace com.syvanex.fight
{
	public class CsVipLottery : xio.Protocol
	{
		public int viplevel;
		public const int PROTOCOL_TYPE = 1245238;

		public CsVipLottery()
		{
		}

		public CsVipLottery(int _viplevel_)
		{
			this.viplevel = _viplevel_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245238;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// One int makes up the whole message body, read back by a single unmarshal_int.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.viplevel);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.viplevel = _os_.unmarshal_int();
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
				// The is check is false for null, so null compares as not equal.
				if (_o1_ is com.syvanex.fight.CsVipLottery)
				{
					com.syvanex.fight.CsVipLottery csVipLottery = (com.syvanex.fight.CsVipLottery)_o1_;
					if (this.viplevel != csVipLottery.viplevel)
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
		/// The hash is viplevel unchanged; level 4 hashes to 4.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.viplevel;
			return num;
		}

		/// <summary>
		/// Level 4 prints as "(4,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.viplevel).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns the difference of the levels: level 4 against level 1 gives 3.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsVipLottery _o_)
		{
			int result;
			if (_o_ == this)
			{
				result = 0;
			}
			else
			{
				int num = 0;
				num = this.viplevel - _o_.viplevel;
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
				return new com.syvanex.fight.CsVipLottery();
			}
		}
	}
}
