/*
 * Sends a side value with a room id. marshal writes side and then roomid as ints, and unmarshal
 * reads them in the same order into an empty instance from Factory.Create. Equals, GetHashCode,
 * ToString and CompareTo all use both fields, and process does nothing.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsChangeSide : Protocol
	{
		public const int PROTOCOL_TYPE = 1245199;

		public int side;
		public int roomid;
		public CsChangeSide()
		{
		}

		public CsChangeSide(int _side_, int _roomid_)
		{
			this.side = _side_;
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
		/// Field order here is the wire layout. Reordering either method alone shifts every value
		/// the other one reads.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.side);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.side = _os_.unmarshal_int();
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsChangeSide)
			{
				CsChangeSide _o_ = (CsChangeSide) _o1_;
				if (this.side != _o_.side) return false;
				if (this.roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the two fields, so side 1 with roomid 2 and side 2 with roomid 1 both hash to 3;
		/// Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.side;
			__h += this.roomid;
			return __h;
		}

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.side).Append(",");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Orders by side first and falls back to roomid only on a tie: (1,9) sorts before (2,0)
		/// because 1 - 2 = -1.
		/// </summary>
		public int CompareTo(CsChangeSide _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.side - _o_.side;
			if (0 != _c_) return _c_;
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
				return new CsChangeSide();
			}
		}
	}
}
