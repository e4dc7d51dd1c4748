/*
 * Carries a role id and a nested Property as one network message. marshal writes roleid then
 * property, and unmarshal reads them back in that same order. process passes the decoded message
 * to UserManager.SynUserInfo. Factory creates the empty instance that unmarshal then fills.
 */
using System;
using xio;
using com.syvanex.io;

// protocol ScUserInfo: 1114117
namespace com.syvanex.user
{
	public class ScUserInfo : Protocol
	{
		public const int PROTOCOL_TYPE = 1114117;

		public int roleid;
		public Property property;

		public ScUserInfo()
		{
			// Allocated here because unmarshal fills the existing property in place instead of
			// replacing it. Without it, a Factory-made instance would fail on a null property.
			property = new Property();
		}

		public ScUserInfo(int _roleid_, Property _property_)
		{
			roleid = _roleid_;
			property = _property_;
		}

		protected override void process()
		{

			UserManager.SynUserInfo(this);

		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// Valid exactly when the nested property is valid; roleid has no range check.
			if (!property._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(property);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			property.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScUserInfo) {
				ScUserInfo _o_ = (ScUserInfo)_o1_;
				if (roleid != _o_.roleid) return false;
				if (!property.Equals(_o_.property)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			_h_ += property.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			_s_.Append(property).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new ScUserInfo();
			}
		}
	}
}
