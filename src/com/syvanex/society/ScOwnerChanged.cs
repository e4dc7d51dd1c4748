/*
 * Society message with a role id and a name, passed to SocietyManager.Response when processed. The
 * name is written and read with the "utf-16" encoding argument after the int. Both sides must use
 * the same encoding for the text to round-trip.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScOwnerChanged : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310748;

	public int roleid;
	public System.String name;

	/// <summary>
	/// Starts name as empty so Equals, GetHashCode and ToString, which call into name, have a
	/// string to use before unmarshal.
	/// </summary>
	public ScOwnerChanged()
	{
		name = "";
	}

	public ScOwnerChanged(int _roleid_, System.String _name_)
	{
		roleid = _roleid_;
		name = _name_;
	}

	protected override void process()
	{
		// protocol handle
		SocietyManager.Response(this);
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
		_os_.marshal(name, "utf-16");
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScOwnerChanged)
		{
			ScOwnerChanged _o_ = (ScOwnerChanged)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += name.GetHashCode();
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		// Shows only the name's length, not its text: roleid 9 with name "abc" prints "(9,T3,)".
		_sb_.Append("T").Append(name.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScOwnerChanged();
		}
	}
}
}
