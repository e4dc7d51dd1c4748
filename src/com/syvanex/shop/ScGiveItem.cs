/*
 * Reports a give-item outcome made of a result code, a present type, an item id and a role name,
 * and passes the whole message to GiftManager.Response when processed. The three integers and then
 * the role name are serialized in one fixed order, with the name encoded as UTF-16 on both sides.
 * Named integer constants 0, 1 and 2 are declared beside the fields.
 */
using xio;
namespace com.syvanex.shop
{
	public class ScGiveItem : Protocol
	{
		public int	result;
		public int	presenttype;
		public int	itemid;
		public string	rolename;
	
		public const int PROTOCOL_TYPE = 1048632;
	
		public const int SUCCESS = 0;
		public const int ERR_EXIST = 1;
		public const int ERR_TOOMUCH = 2;
	
		public ScGiveItem()
		{
			// The name starts empty rather than null so marshal, Equals, GetHashCode and ToString
			// can use it on a default instance.
			rolename = System.String.Empty;
		}
	
		public ScGiveItem(
			int _result_,
			int _presenttype_,
			int _itemid_,
			string _rolename_)
		{
			result = _result_;
			presenttype = _presenttype_;
			itemid = _itemid_;
			rolename = _rolename_;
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
			return true;
		}
	
		public override syvanex.io.OctetsStream marshal(syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(presenttype);
			_os_.marshal(itemid);
			// The encoding name must match the one unmarshal uses, or the name decodes wrongly.
			_os_.marshal(rolename, "utf-16");
			return _os_;
		}
	
		public override syvanex.io.OctetsStream unmarshal(syvanex.io.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			presenttype = _os_.unmarshal_int();
			itemid = _os_.unmarshal_int();
			rolename = _os_.unmarshal_String("utf-16");
			return _os_;
		}
	
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGiveItem)
			{
				ScGiveItem _o_ = (ScGiveItem)_o1_;
				if (result != _o_.result) return false;
				if (presenttype != _o_.presenttype) return false;
				if (itemid != _o_.itemid) return false;
				if (!rolename.Equals(_o_.rolename)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += result;
			__h__ += presenttype;
			__h__ += itemid;
			__h__ += rolename.GetHashCode();
			return __h__;
		}
	
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
			_s_.Append(presenttype).Append(",");
			_s_.Append(itemid).Append(",");
			// Prints only the name's length after a T, not its text. For example, a role name of
			// five characters appears as T5.
			_s_.Append("T").Append(rolename.Length).Append(",");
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
				return new ScGiveItem();
			}
		}
	}
}
