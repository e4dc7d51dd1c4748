/*
 * Carries a ready value and a room id as a protocol message with type code 1245194. marshal and
 * unmarshal move the two ints in field order, ready first, so any reordering must happen on both
 * sides. Equals, GetHashCode and CompareTo rely on the same two fields, and Factory supplies
 * default instances.
 */
namespace com.syvanex.fight
{
	public class CsSetReadyState : xio.Protocol
	{
		public int ready;
		public int roomid;
		public const int PROTOCOL_TYPE = 1245194;

		public CsSetReadyState()
		{
		}

		public CsSetReadyState(int _ready_, int _roomid_)
		{
			this.ready = _ready_;
			this.roomid = _roomid_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245194;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// ready precedes roomid on the wire; unmarshal reads in this order.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.ready);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.ready = _os_.unmarshal_int();
			this.roomid = _os_.unmarshal_int();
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
				// Fails for null or any other type, giving false.
				if (_o1_ is com.syvanex.fight.CsSetReadyState)
				{
					com.syvanex.fight.CsSetReadyState csSetReadyState = (com.syvanex.fight.CsSetReadyState)_o1_;
					if (this.ready != csSetReadyState.ready)
					{
						result = false;
						return result;
					}
					if (this.roomid != csSetReadyState.roomid)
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
		/// Adds both fields; ready 1 in room 20 gives 21, and equal instances get equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			num += this.ready;
			num += this.roomid;
			return num;
		}

		/// <summary>
		/// ready 1 in room 20 prints as "(1,20,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.ready).Append(",");
			stringBuilder.Append(this.roomid).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// ready is compared first; roomid only breaks ties, so (1,5) against (1,9) returns -4.
		/// </summary>
		public int CompareTo(com.syvanex.fight.CsSetReadyState _o_)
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
					num = this.roomid - _o_.roomid;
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
				return new com.syvanex.fight.CsSetReadyState();
			}
		}
	}
}
