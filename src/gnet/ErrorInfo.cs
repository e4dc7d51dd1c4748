/*
 * Message pairing an integer error code with a block of raw bytes, written as the int then the
 * bytes and read back in the same order. ToString reports the code and only the byte count of
 * info.
 */
using System;
using xio;
using com.syvanex.io;

// protocol ErrorInfo: 102
namespace gnet
{
	public class ErrorInfo : Protocol
	{
		public const int PROTOCOL_TYPE = 102;

		public int errcode;
		public Octets info;

		public ErrorInfo()
		{
			// Non-null from the start so Equals, GetHashCode and ToString work on an instance
			// built by the Factory before unmarshal runs.
			info = new Octets();
		}

		public ErrorInfo(int _errcode_, Octets _info_)
		{
			errcode = _errcode_;
			info = _info_;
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
			_os_.marshal(errcode);
			_os_.marshal(info);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			errcode = _os_.unmarshal_int();
			info = _os_.unmarshal_Octets();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ErrorInfo) {
				ErrorInfo _o_ = (ErrorInfo)_o1_;
				if (errcode != _o_.errcode) return false;
				if (!info.Equals(_o_.info)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += errcode;
			_h_ += info.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(errcode).Append(",");
			// With errcode 4 and a 10-byte info the result is (4,B10,).
			_s_.Append("B").Append(info.size()).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new ErrorInfo();
			}
		}
	}
}
