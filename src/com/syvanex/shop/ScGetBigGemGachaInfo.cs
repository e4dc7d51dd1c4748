/*
 * Wraps a single gacha id and, when processed, passes the whole message to
 * ActivityManager.Response. Serialization is just the one integer, so marshal and unmarshal mirror
 * each other and validation always succeeds.
 */
using xio;
namespace com.syvanex.shop
{
	public class ScGetBigGemGachaInfo : Protocol
	{
		public int	gachaid;
	
		public const int PROTOCOL_TYPE = 1048658;
	
		public ScGetBigGemGachaInfo()
		{
		}
	
		public ScGetBigGemGachaInfo(
			int _gachaid_)
		{
			gachaid = _gachaid_;
		}
		
		protected override void process()
		{
			ActivityManager.Response(this);
		}
	
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(gachaid);
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			gachaid = _os_.unmarshal_int();
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetBigGemGachaInfo)
			{
				ScGetBigGemGachaInfo _o_ = (ScGetBigGemGachaInfo)_o1_;
				if (gachaid != _o_.gachaid) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			// The hash is simply the id, so equal ids give equal hashes as Equals requires.
			__h__ += gachaid;
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(gachaid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		/// <summary>
		/// Orders by gachaid through subtraction. For example, 7 against 4 gives 3, a positive
		/// result meaning this instance sorts after; the same reference returns 0 immediately.
		/// </summary>
		public int CompareTo(ScGetBigGemGachaInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = gachaid - _o_.gachaid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		public class Factory : syvanex.io.IFactory
		{
			public Factory()
			{
			}
	
			public Protocol Create()
			{
				return new ScGetBigGemGachaInfo();
			}
		}
	}
}
