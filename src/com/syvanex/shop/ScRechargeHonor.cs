/*
 * Message of three ints, rechargeid, usegold and honor, serialized in that order through
 * OctetsStream; process passes the object to RechargeManager.Response. Equals compares all three
 * fields, GetHashCode adds them, and CompareTo orders by them in declaration order.
 */
namespace com.syvanex.shop
{
	public class ScRechargeHonor : xio.Protocol
	{
		/// <summary>
		/// Must equal the value getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048584;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScRechargeHonor();
			}
		}
		public int rechargeid;
		public int usegold;
		public int honor;
		public ScRechargeHonor()
		{
		}
		public ScRechargeHonor(int _rechargeid_, int _usegold_, int _honor_)
		{
			this.rechargeid = _rechargeid_;
			this.usegold = _usegold_;
			this.honor = _honor_;
		}
		protected override void process()
		{
			RechargeManager.Response(this);
		}
		public override int getType()
		{
			return 1048584;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// This write order is the wire layout; unmarshal reads the same three ints back in the
			// same sequence.
			_os_.marshal(this.rechargeid);
			_os_.marshal(this.usegold);
			_os_.marshal(this.honor);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.rechargeid = _os_.unmarshal_int();
			this.usegold = _os_.unmarshal_int();
			this.honor = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScRechargeHonor)
			{
				com.syvanex.shop.ScRechargeHonor _o_ = (com.syvanex.shop.ScRechargeHonor)_o1_;
				return this.rechargeid == _o_.rechargeid && this.usegold == _o_.usegold && this.honor == _o_.honor;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Additive hash: (1,2,3) and (2,1,3) both give 6, so unequal messages can share a
			// hash.
			_h_ += this.rechargeid;
			_h_ += this.usegold;
			_h_ += this.honor;
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.rechargeid).Append(",");
			_sb_.Append(this.usegold).Append(",");
			_sb_.Append(this.honor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(com.syvanex.shop.ScRechargeHonor _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// rechargeid decides first, then usegold, then honor; for (1,50,9) against (1,20,9)
			// the result is 30.
			_c_ = this.rechargeid - _o_.rechargeid;
			if (_c_ != 0)
			{
				return _c_;
			}
			_c_ = this.usegold - _o_.usegold;
			if (_c_ != 0)
			{
				return _c_;
			}
			_c_ = this.honor - _o_.honor;
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
