
/*
 * Reply to a start request carrying a single int retcode; its nonzero values are named by the ERR_
 * constants. It marshals as one int, and CompareTo orders replies by retcode.
 */
using com.syvanex.fight;
using xio;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.fight
{
	public class ScStartRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245206;

		/// <summary>
		/// The codes are not listed in numeric order; only their values go on the wire, so their
		/// positions here do not matter.
		/// </summary>
		public const int ERR_STARTED = 3;
		public const int ERR_ROOMMANAGER_DOWN = 1;
		public const int ERR_ROOMSERVER_FAILED = 2;
		public const int ERR_NOT_READY = 4;

		public int retcode;

		/// <summary>
		/// retcode defaults to 0, which matches none of the ERR_ constants.
		/// </summary>
		public ScStartRet()
		{
		}


		public ScStartRet(int _retcode_)
		{
			retcode = _retcode_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245206;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(retcode);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			retcode = _os_.unmarshal_int();
			return _os_;
		}


		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScStartRet)
			{
				ScStartRet _o_ = (ScStartRet)_o1_;
				if (retcode != _o_.retcode) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += retcode;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScStartRet _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the codes. For example, 3 against 1 gives 2, so the first
			// reply sorts after the second; equal codes give 0.
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScStartRet();
			}
		}
	}
}
