/*
 * Message of three ints, times, maxtimes and remaintime, serialized in that order through
 * OctetsStream; process forwards the three values, not the object, to ActivityManager.FreeHonor.
 * Equality, hashing and ordering all use the same three fields.
 */
namespace com.syvanex.shop
{
	public class ScHonorGachaTimes : xio.Protocol
	{
		/// <summary>
		/// Kept equal to getType's return value.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048651;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScHonorGachaTimes();
			}
		}
		public int times;
		public int maxtimes;
		public int remaintime;
		public ScHonorGachaTimes()
		{
		}
		public ScHonorGachaTimes(int _times_, int _maxtimes_, int _remaintime_)
		{
			this.times = _times_;
			this.maxtimes = _maxtimes_;
			this.remaintime = _remaintime_;
		}
		protected override void process()
		{
			ActivityManager.FreeHonor(this.times, this.maxtimes, this.remaintime);
		}
		public override int getType()
		{
			return 1048651;
		}
		public bool _validator_()
		{
			return true;
		}
		/// <summary>
		/// Writes fields in the order unmarshal reads them back; changing one side alone shifts
		/// every field that follows.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.times);
			_os_.marshal(this.maxtimes);
			_os_.marshal(this.remaintime);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.times = _os_.unmarshal_int();
			this.maxtimes = _os_.unmarshal_int();
			this.remaintime = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScHonorGachaTimes)
			{
				com.syvanex.shop.ScHonorGachaTimes _o_ = (com.syvanex.shop.ScHonorGachaTimes)_o1_;
				return this.times == _o_.times && this.maxtimes == _o_.maxtimes && this.remaintime == _o_.remaintime;
			}
			return false;
		}
		public override int GetHashCode()
		{
			// Plain sum of the fields, so (1,2,3) and (3,2,1) hash alike, though Equals still
			// tells them apart.
			int _h_ = 0;
			_h_ += this.times;
			_h_ += this.maxtimes;
			_h_ += this.remaintime;
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.times).Append(",");
			_sb_.Append(this.maxtimes).Append(",");
			_sb_.Append(this.remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// Orders by times, then maxtimes, then remaintime, returning the first nonzero difference;
		/// times 5 against 3 returns 2 without looking further.
		/// </summary>
		public int CompareTo(com.syvanex.shop.ScHonorGachaTimes _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.times - _o_.times;
			if (_c_ != 0)
			{
				return _c_;
			}
			_c_ = this.maxtimes - _o_.maxtimes;
			if (_c_ != 0)
			{
				return _c_;
			}
			_c_ = this.remaintime - _o_.remaintime;
			if (_c_ != 0)
			{
				return _c_;
			}
			return _c_;
		}
	}
}
