/*
 * Carries one int, line, as a message. It is marshaled as a single int and read back into the
 * empty instance that Factory.Create returns. Equality, hashing, ToString and CompareTo all depend
 * on line alone, and process does nothing.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsCreateRoom : Protocol
	{
		public const int PROTOCOL_TYPE = 1245185;

		public int line;
		public CsCreateRoom()
		{
		}

		public CsCreateRoom(int _line_)
		{
			this.line = _line_;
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
			_os_.marshal(this.line);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.line = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsCreateRoom)
			{
				CsCreateRoom _o_ = (CsCreateRoom) _o1_;
				if (this.line != _o_.line) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			__h += this.line;
			return __h;
		}

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.line).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Gives 0 for the same instance and otherwise this.line minus the other's line, so 5
		/// against 8 gives -3.
		/// </summary>
		public int CompareTo(CsCreateRoom _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.line - _o_.line;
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
				return new CsCreateRoom();
			}
		}
	}
}
