/*
 * Names a room and the id to remove from it. marshal writes roomid and then kickoutid as ints, and
 * unmarshal reads them back in that order into an instance from Factory.Create. On receipt,
 * process hands the instance to FightManager.Response. The value methods use both fields.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsKickout : Protocol
	{
		public const int PROTOCOL_TYPE = 1245204;

		public int roomid;
		public int kickoutid;
		public CsKickout()
		{
		}

		public CsKickout(int _roomid_, int _kickoutid_)
		{
			this.roomid = _roomid_;
			this.kickoutid = _kickoutid_;
		}

		/// <summary>
		/// Passes this whole message, both fields included, to FightManager.Response. Only this
		/// class and CsQuit, among these files, act in process.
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
			_os_.marshal(this.kickoutid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.kickoutid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsKickout)
			{
				CsKickout _o_ = (CsKickout) _o1_;
				if (this.roomid != _o_.roomid) return false;
				if (this.kickoutid != _o_.kickoutid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums both ids, so (2,10) and (10,2) collide at 12, but Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.roomid;
			__h += this.kickoutid;
			return __h;
		}

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.roomid).Append(",");
			__sb__.Append(this.kickoutid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Orders by roomid, then by kickoutid: (2,10) against (2,4) gives 6.
		/// </summary>
		public int CompareTo(CsKickout _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = this.kickoutid - _o_.kickoutid;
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
				return new CsKickout();
			}
		}
	}
}
