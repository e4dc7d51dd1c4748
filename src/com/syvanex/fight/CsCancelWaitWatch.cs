/*
 * Carries a single room id as a message. marshal writes it as one int, and unmarshal reads it back
 * into the empty instance that Factory.Create supplies. Equality, hashing, ordering and ToString
 * all work off roomid alone, and process does nothing on receipt.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsCancelWaitWatch : Protocol
	{
		public const int PROTOCOL_TYPE = 1245263;

		public int roomid;
		public CsCancelWaitWatch()
		{
		}

		public CsCancelWaitWatch(int _roomid_)
		{
			this.roomid = _roomid_;
		}

		protected override void process()
		{
		}


		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Writes roomid only; unmarshal must read the same fields in the same order for the bytes
		/// to round-trip.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsCancelWaitWatch)
			{
				CsCancelWaitWatch _o_ = (CsCancelWaitWatch) _o1_;
				if (this.roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.roomid;
			return __h;
		}

		/// <summary>
		/// Prints the value with a trailing comma inside parentheses, so roomid 7 gives "(7,)".
		/// </summary>
		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns 0 for the same instance and otherwise the difference of the room ids, so 7
		/// against 3 gives 4.
		/// </summary>
		public int CompareTo(CsCancelWaitWatch _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{

			public Factory()
			{
			}
	
			public Protocol Create() 
			{
				return new CsCancelWaitWatch();
			}
		}
	}
}
