/*
 * Message with one integer code, marshalled as a single int. Its equality, hash and ordering all
 * follow code.
 */
using xio;
using com.syvanex.io;

// protocol KeepAlive: 100
namespace gnet
{
	public class KeepAlive : Protocol
	{
		public const int PROTOCOL_TYPE = 100;

		public int code;	// 代码, 默认为0

		public KeepAlive()
		{
		}

		public KeepAlive(int _code_)
		{
			code = _code_;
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
			_os_.marshal(code);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			code = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is KeepAlive) {
				KeepAlive _o_ = (KeepAlive)_o1_;
				// Equal exactly when the codes match. An argument that is null or of another type
				// fails the is test and yields false.
				if (code != _o_.code) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += code;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(code).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(KeepAlive _o_){
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the codes, so a code of 1 compared with 3 yields -2 and
			// sorts first.
			_c_ = code - _o_.code;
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
				return new KeepAlive();
			}
		}
	}
}
