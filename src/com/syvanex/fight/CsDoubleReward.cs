/*
 * Defines a message with no fields. marshal and unmarshal leave the stream untouched, so only the
 * type code distinguishes it. Factory.Create returns a fresh instance, and process does nothing.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsDoubleReward : Protocol
	{
		public const int PROTOCOL_TYPE = 1245218;

		public CsDoubleReward()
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
		/// Any two instances are equal, which matches GetHashCode always returning 0 and CompareTo
		/// returning 0.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ is CsDoubleReward)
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

		public override String ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public int CompareTo(CsDoubleReward _o_)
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
				return new CsDoubleReward();
			}
		}
	}
}
