/*
 * Message holding a role id, a name, a VIP level and an icon, written and read in that order, with
 * the name encoded as UTF-16 text. On receipt, process hands the whole message to
 * TalkManager.Response.
 */
using System;
using xio;
using com.syvanex.io;

// protocol ScVipLoginBrd: 1114160
namespace com.syvanex.user
{
	public class ScVipLoginBrd : Protocol
	{
		public const int PROTOCOL_TYPE = 1114160;

		public int roleid;
		public string name;
		public int viplevel;
		public int icon;

		public ScVipLoginBrd()
		{
			// Empty rather than null so that Equals, GetHashCode and ToString on a Factory-made
			// instance can call members of name.
			name = string.Empty;
		}

		public ScVipLoginBrd(int _roleid_, string _name_, int _viplevel_, int _icon_)
		{
			roleid = _roleid_;
			name = _name_;
			viplevel = _viplevel_;
			icon = _icon_;
		}

		protected override void process()
		{

			TalkManager.Response(this);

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
			_os_.marshal(roleid);
			// The encoding name here must match the one passed to unmarshal_String, or the text
			// read back would differ.
			_os_.marshal(name, "utf-16");
			_os_.marshal(viplevel);
			_os_.marshal(icon);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			viplevel = _os_.unmarshal_int();
			icon = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScVipLoginBrd) {
				ScVipLoginBrd _o_ = (ScVipLoginBrd)_o1_;
				if (roleid != _o_.roleid) return false;
				if (!name.Equals(_o_.name)) return false;
				if (viplevel != _o_.viplevel) return false;
				if (icon != _o_.icon) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			_h_ += name.GetHashCode();
			_h_ += viplevel;
			_h_ += icon;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			// Logs only the name's length after a T, not its text: roleid 7, name "Ann", viplevel
			// 3 and icon 2 print as (7,T3,3,2,).
			_s_.Append("T").Append(name.Length).Append(",");
			_s_.Append(viplevel).Append(",");
			_s_.Append(icon).Append(",");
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
				return new ScVipLoginBrd();
			}
		}
	}
}
