/*
 * Reply message of two ints, a result code and a present id, serialized in that order; process
 * passes the object to GiftManager.Response, the same handler ScPresentList uses.
 */
namespace com.syvanex.shop
{
	public class ScReceivePresent : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048636;
		/// <summary>
		/// Result codes: SUCCESS is 0 and ERR_EXIST is 1; no code in this class checks result
		/// against them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_EXIST = 1;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScReceivePresent();
			}
		}
		public int result;
		public int presentid;
		public ScReceivePresent()
		{
		}
		public ScReceivePresent(int _result_, int _presentid_)
		{
			this.result = _result_;
			this.presentid = _presentid_;
		}
		protected override void process()
		{
			GiftManager.Response(this);
		}
		public override int getType()
		{
			return 1048636;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Result is written before presentid and must be read back in that order.
			_os_.marshal(this.result);
			_os_.marshal(this.presentid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			this.presentid = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScReceivePresent)
			{
				com.syvanex.shop.ScReceivePresent _o_ = (com.syvanex.shop.ScReceivePresent)_o1_;
				return this.result == _o_.result && this.presentid == _o_.presentid;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Sum of both fields, so result 1 with id 4 and result 0 with id 5 both hash to 5.
			_h_ += this.result;
			_h_ += this.presentid;
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.result).Append(",");
			_sb_.Append(this.presentid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(com.syvanex.shop.ScReceivePresent _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Sorts by result code first, so a SUCCESS reply (0) orders before an ERR_EXIST reply
			// (1) whatever the ids.
			_c_ = this.result - _o_.result;
			if (_c_ != 0)
			{
				return _c_;
			}
			_c_ = this.presentid - _o_.presentid;
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
