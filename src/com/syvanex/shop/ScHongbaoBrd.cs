/*
 * Network message carrying three ints and a string, written to and read from an OctetsStream in
 * the fixed order hongbaoid, remaintime, sumticket, name, with the string encoded as UTF-16.
 * Factory yields a blank instance for unmarshal to fill, and process passes the whole object to
 * ActivityManager.Response.
 */
using System;
namespace com.syvanex.shop
{
	public class ScHongbaoBrd : xio.Protocol
	{
		/// <summary>
		/// Must stay equal to the value getType returns.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048653;
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.shop.ScHongbaoBrd();
			}
		}
		public int hongbaoid;
		public int remaintime;
		public int sumticket;
		public string name;
		public ScHongbaoBrd()
		{
			// Empty rather than null, because Equals, GetHashCode and ToString all call members on
			// name.
			this.name = string.Empty;
		}
		public ScHongbaoBrd(int _hongbaoid_, int _remaintime_, int _sumticket_, string _name_)
		{
			this.hongbaoid = _hongbaoid_;
			this.remaintime = _remaintime_;
			this.sumticket = _sumticket_;
			this.name = _name_;
		}
		protected override void process()
		{
			ActivityManager.Response(this);
		}
		public override int getType()
		{
			return 1048653;
		}
		public bool _validator_()
		{
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.hongbaoid);
			_os_.marshal(this.remaintime);
			_os_.marshal(this.sumticket);
			// Field order and the utf-16 encoding here must match unmarshal exactly, or every
			// later field is misread.
			_os_.marshal(this.name, "utf-16");
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.hongbaoid = _os_.unmarshal_int();
			this.remaintime = _os_.unmarshal_int();
			this.sumticket = _os_.unmarshal_int();
			this.name = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is com.syvanex.shop.ScHongbaoBrd)
			{
				com.syvanex.shop.ScHongbaoBrd _o_ = (com.syvanex.shop.ScHongbaoBrd)_o1_;
				return this.hongbaoid == _o_.hongbaoid && this.remaintime == _o_.remaintime && this.sumticket == _o_.sumticket && this.name.Equals(_o_.name);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.hongbaoid;
			_h_ += this.remaintime;
			_h_ += this.sumticket;
			_h_ += this.name.GetHashCode();
			return _h_;
		}
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.hongbaoid).Append(",");
			_sb_.Append(this.remaintime).Append(",");
			_sb_.Append(this.sumticket).Append(",");
			// Only the string's length is printed, after a T, so a five-character name with 1, 2,
			// 3 shows as (1,2,3,T5,).
			_sb_.Append("T").Append(this.name.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
