
/*
 * Sends one player's flags together with a side and a roleid as three ints, in the order flags,
 * side, roleid for both writing and reading. process forwards the message to
 * FightManager.Response, and CompareTo ranks by flags, then side, then roleid.
 */
using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.fight
{
	public class ScSyncPlayerFlag : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245193;

		/// <summary>
		/// Stored as a single int; the bits it holds are not interpreted here.
		/// </summary>
		public int flags;
		public int side;
		public int roleid;

		public ScSyncPlayerFlag()
		{
		}


		public ScSyncPlayerFlag(int _flags_,int _side_,int _roleid_)
		{
			flags = _flags_;
			side = _side_;
			roleid = _roleid_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245193;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(flags);
			_os_.marshal(side);
			_os_.marshal(roleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			flags = _os_.unmarshal_int();
			side = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncPlayerFlag)
			{
				ScSyncPlayerFlag _o_ = (ScSyncPlayerFlag)_o1_;
				if (flags != _o_.flags) return false;
				if (side != _o_.side) return false;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// For example, flags 1, side 2 and roleid 7 give 10, the same as flags 7, side 2 and
			// roleid 1; Equals separates such cases.
			_h_ += flags;
			_h_ += side;
			_h_ += roleid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints as "(flags,side,roleid,)" with a trailing comma.
			_sb_.Append(flags).Append(",");
			_sb_.Append(side).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSyncPlayerFlag _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// roleid is only compared when flags and side are both equal.
			_c_ = flags - _o_.flags;
			if (0 != _c_) return _c_;
			_c_ = side - _o_.side;
			if (0 != _c_) return _c_;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSyncPlayerFlag();
			}
		}
	}
}
