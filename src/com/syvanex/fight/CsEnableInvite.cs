/*
 * Carries a role id, an enabled flag stored as an int, and a room id. marshal writes the three
 * ints in that order, and unmarshal reads them in the same order into an empty instance from
 * Factory.Create. Equals, GetHashCode, ToString and CompareTo use all three fields, and process
 * does nothing on receipt.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsEnableInvite : Protocol
	{
		public const int PROTOCOL_TYPE = 1245213;

		public int roleid;
		/// <summary>
		/// Sent as an int, not a bool. No range is checked here, since _validator_ always returns
		/// true.
		/// </summary>
		public int enabled;
		public int roomid;
		public CsEnableInvite()
		{
		}

		public CsEnableInvite(int _roleid_, int _enabled_, int _roomid_)
		{
			this.roleid = _roleid_;
			this.enabled = _enabled_;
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
		/// The order roleid, enabled, roomid is the wire layout and must stay identical in
		/// unmarshal.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.enabled);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.enabled = _os_.unmarshal_int();
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsEnableInvite)
			{
				CsEnableInvite _o_ = (CsEnableInvite) _o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.enabled != _o_.enabled) return false;
				if (this.roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.roleid;
			__h += this.enabled;
			__h += this.roomid;
			return __h;
		}

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.roleid).Append(",");
			__sb__.Append(this.enabled).Append(",");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Compares field by field and returns the first non-zero difference: roleid 4 against 4
		/// ties, then enabled 1 against 0 returns 1 without looking at roomid.
		/// </summary>
		public int CompareTo(CsEnableInvite _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.enabled - _o_.enabled;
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
				return new CsEnableInvite();
			}
		}
	}
}
