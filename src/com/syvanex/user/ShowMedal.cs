/*
 * Message with a single integer medal field that is written and read as one int. Equals,
 * GetHashCode and CompareTo all depend on that field alone.
 */
using xio;
using com.syvanex.io;

// protocol ShowMedal: 1114119
namespace com.syvanex.user
{
	public class ShowMedal : Protocol
	{
		public const int PROTOCOL_TYPE = 1114119;

		public int medal;

		/// <summary>
		/// Leaves medal at 0, its default, until unmarshal sets it.
		/// </summary>
		public ShowMedal()
		{
		}

		public ShowMedal(int _medal_)
		{
			medal = _medal_;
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
			_os_.marshal(medal);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			medal = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ShowMedal) {
				ShowMedal _o_ = (ShowMedal)_o1_;
				if (medal != _o_.medal) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is just medal, consistent with Equals, which compares only medal.
			_h_ += medal;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(medal).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(ShowMedal _o_){
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by medal difference: medal 5 against 2 gives 3, so the larger medal sorts
			// after; 2 against 5 gives -3.
			_c_ = medal - _o_.medal;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new ShowMedal();
			}
		}
	}
}
