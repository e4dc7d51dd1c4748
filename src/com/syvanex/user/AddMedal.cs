/*
 * Carries a medal number as one int and passes the whole message to UserManager.Response when
 * processed. marshal writes that single int and unmarshal reads it, and the nested Factory creates
 * the blank instance that unmarshal fills.
 */
namespace com.syvanex.user
{
	public class AddMedal : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114144; //com.syvanex.user.AddMedal

		public int medal;


		public AddMedal()
		{
		}

		public AddMedal( int _medal_ )
		{
			medal = _medal_;
		}

		protected override void process()
		{
		// Passes the message itself, so the handler reads medal from it after unmarshal has set
		// it.
		UserManager.Response(this);
		}
		
		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// 序列化
		/// </summary>
		/// <param name="_os_">序列化的容器</param>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.medal);
			return _os_;
		}
		
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_os_">反序列化的容器</param>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.medal = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is AddMedal) {
				AddMedal _o_ = (AddMedal)_o1_;
				if (this.medal != _o_.medal) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is medal itself, so 3 hashes to 3. This matches Equals, which compares
			// medal alone.
			_h_ += this.medal;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.medal).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(AddMedal _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the medal values, so 7 against 2 gives 5.
			_c_ = medal - _o_.medal;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public xio.Protocol Create()
			{
				return new AddMedal();
			}
		}
	}  
}
