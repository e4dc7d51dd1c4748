/*
 * Carries an id and a room id. marshal writes id and then roomid as ints, and unmarshal reads them
 * back in that order into the empty instance that Factory.Create provides. All value methods use
 * both fields, and process does nothing.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsInvite : Protocol
	{
		public const int PROTOCOL_TYPE = 1245195;

		public int id;
		public int roomid;
		public CsInvite()
		{
		}

		public CsInvite(int _id_, int _roomid_)
		{
			this.id = _id_;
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
			_os_.marshal(this.id);
			_os_.marshal(this.roomid);
			return _os_;
		}

		/// <summary>
		/// Must read the fields in exactly the order marshal wrote them, id before roomid.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsInvite)
			{
				CsInvite _o_ = (CsInvite) _o1_;
				if (this.id != _o_.id) return false;
				if (this.roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums the two ints, so swapped values such as (3,5) and (5,3) share hash 8, but Equals
		/// separates them.
		/// </summary>
		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.id;
			__h += this.roomid;
			return __h;
		}

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.id).Append(",");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Sorts by id, then by roomid on a tie, using plain subtraction: (3,5) against (3,9)
		/// yields -4.
		/// </summary>
		public int CompareTo(CsInvite _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.id - _o_.id;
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
				return new CsInvite();
			}
		}
	}
}
