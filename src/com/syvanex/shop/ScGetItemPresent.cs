/*
 * Carries one PresentInfo and hands the whole message to GiftManager.Response when processed.
 * Validation, serialization, equality, hashing and text output are all delegated to that nested
 * object.
 */
using xio;
namespace com.syvanex.shop
{
	public class ScGetItemPresent : Protocol
	{
		public PresentInfo	present;
	
		public const int PROTOCOL_TYPE = 1048633;
	
		public ScGetItemPresent()
		{
			// Allocated up front because unmarshal decodes into the existing object instead of
			// assigning a new one.
			present = new PresentInfo();
		}
	
		public ScGetItemPresent(
			PresentInfo _present_)
		{
			present = _present_;
		}
		
		protected override void process()
		{
			GiftManager.Response(this);
		}
	
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			if (!present._validator_()) return false;
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(present);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			// Reads the present back into this same instance, so the pair must stay in step with
			// what marshal writes through PresentInfo.
			present.unmarshal(_os_);
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetItemPresent)
			{
				ScGetItemPresent _o_ = (ScGetItemPresent)_o1_;
				if (!present.Equals(_o_.present)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += present.GetHashCode();
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(present).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		public class Factory : syvanex.io.IFactory
		{
			public Factory()
			{
			}
	
			public Protocol Create()
			{
				return new ScGetItemPresent();
			}
		}
	}
}
