/*
 * A message without fields: marshal and unmarshal pass the stream through unchanged, so the
 * payload is empty and only the type code sets it apart. Factory.Create yields a new instance, and
 * process does nothing.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsFightLottery : Protocol
	{
		public const int PROTOCOL_TYPE = 1245235;

		public CsFightLottery()
		{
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
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		/// <summary>
		/// Every instance equals every other, consistent with the constant hash of 0 and CompareTo
		/// always reporting 0.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsFightLottery)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h = 0;
			return __h;
		}

		/// <summary>
		/// The result is always "()".
		/// </summary>
		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public int CompareTo(CsFightLottery _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}

		public class Factory : IFactory
		{

			public Factory()
			{
			}
	
			public Protocol Create() 
			{
				return new CsFightLottery();
			}
		}
	}
}
