/*
 * Holds a room id and an int force value. marshal writes roomid and then force, and unmarshal
 * reads them in that order into an empty instance made by Factory.Create. process forwards the
 * instance to FightManager.Response. Equals, GetHashCode, ToString and CompareTo use both fields.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsQuit : Protocol
	{
		public const int PROTOCOL_TYPE = 1245203;

		public int roomid;
		/// <summary>
		/// Sent as an int, not a bool, and _validator_ accepts any value.
		/// </summary>
		public int force;
		public CsQuit()
		{
		}

		public CsQuit(int _roomid_, int _force_)
		{
			this.roomid = _roomid_;
			this.force = _force_;
		}

		/// <summary>
		/// Unlike most messages here, receipt is acted on: this instance goes to
		/// FightManager.Response.
		/// </summary>
		protected override void process()
		{
			FightManager.Response(this);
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
			_os_.marshal(this.force);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.force = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsQuit)
			{
				CsQuit _o_ = (CsQuit) _o1_;
				if (this.roomid != _o_.roomid) return false;
				if (this.force != _o_.force) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.roomid;
			__h += this.force;
			return __h;
		}

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(this.force).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// The room id decides first and force breaks ties, so (5,1) against (5,0) returns 1.
		/// </summary>
		public int CompareTo(CsQuit _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = this.force - _o_.force;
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
				return new CsQuit();
			}
		}
	}
}
