/*
 * A message with no payload: marshal and unmarshal return the stream without touching it.
 * Factory.Create returns a new empty instance, and process does nothing.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsRankInfo : Protocol
	{
		public const int PROTOCOL_TYPE = 1245244;

		public CsRankInfo()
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
		/// Any CsRankInfo equals any other, matching the fixed hash of 0 and the constant 0 from
		/// CompareTo.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsRankInfo)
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
		/// Always yields "()", since there are no fields to print.
		/// </summary>
		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public int CompareTo(CsRankInfo _o_)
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
				return new CsRankInfo();
			}
		}
	}
}
