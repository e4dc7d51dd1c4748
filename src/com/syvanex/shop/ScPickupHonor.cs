/*
 * Carries one integer count, serialized as a single int through OctetsStream; process passes the
 * count alone to LimitData.SyncHonor.
 */
namespace com.syvanex.shop
{
	public class ScPickupHonor : xio.Protocol
	{
		/// <summary>
		/// Must equal the value getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048612;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScPickupHonor();
			}
		}
		public int count;
		public ScPickupHonor()
		{
		}
		public ScPickupHonor(int _count_)
		{
			this.count = _count_;
		}
		protected override void process()
		{
			LimitData.SyncHonor(this.count);
		}
		public override int getType()
		{
			return 1048612;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The whole payload is this int, read back by unmarshal in the same position.
			_os_.marshal(this.count);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.count = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScPickupHonor)
			{
				com.syvanex.shop.ScPickupHonor _o_ = (com.syvanex.shop.ScPickupHonor)_o1_;
				return this.count == _o_.count;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.count;
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Appends a trailing comma, giving (12,) for count 12.
			_sb_.Append(this.count).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(com.syvanex.shop.ScPickupHonor _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Returns the difference of counts, so 2 against 2 gives 0 and 5 against 2 gives 3.
			_c_ = this.count - _o_.count;
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
