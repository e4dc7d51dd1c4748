/*
 * Wraps a single room id. marshal writes it as one int, and unmarshal reads it into an empty
 * instance from Factory.Create. Equality, hashing, ToString and ordering are all based on roomid,
 * and process does nothing on receipt.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsQuitWatchRoom : Protocol
	{
		public const int PROTOCOL_TYPE = 1245254;

		public int roomid;
		public CsQuitWatchRoom()
		{
		}

		public CsQuitWatchRoom(int _roomid_)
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

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			return _os_;
		}

		/// <summary>
		/// Overwrites roomid with the next int in the stream and returns the same stream for
		/// further reads.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsQuitWatchRoom)
			{
				CsQuitWatchRoom _o_ = (CsQuitWatchRoom) _o1_;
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

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns 0 for the same instance or equal ids and otherwise their difference, so 10
		/// against 4 gives 6.
		/// </summary>
		public int CompareTo(CsQuitWatchRoom _o_)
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
				return new CsQuitWatchRoom();
			}
		}
	}
}
