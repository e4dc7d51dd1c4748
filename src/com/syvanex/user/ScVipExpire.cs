/*
 * Defines a message type with no fields. marshal and unmarshal leave the stream untouched, so the
 * body is empty and the message carries meaning only through its type id.
 */
using xio;
using com.syvanex.io;

// protocol ScVipExpire: 1114118
namespace com.syvanex.user
{
	public class ScVipExpire : Protocol
	{
		public const int PROTOCOL_TYPE = 1114118;


		public ScVipExpire()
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

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScVipExpire) {
				// With no fields to compare, any two instances are equal. This matches the
				// constant hash of 0 and CompareTo returning 0 in every case.
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(ScVipExpire _o_){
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
				return new ScVipExpire();
			}
		}
	}
}
