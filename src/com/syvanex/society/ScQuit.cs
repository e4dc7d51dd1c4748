/*
 * Society message of an id and a name, marshalled as an int and then a "utf-16" string, and passed
 * to SocietyManager.Response on processing. Equality requires both fields to match, and the text
 * form shows only the name's length.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScQuit : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310739;

	public int id;
	public System.String name;

	/// <summary>
	/// An empty name keeps name.Equals, name.GetHashCode and name.Length usable on a default
	/// instance.
	/// </summary>
	public ScQuit()
	{
		name = "";
	}

	public ScQuit(int _id_, System.String _name_)
	{
		id = _id_;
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
		_os_.marshal(id);
		_os_.marshal(name, "utf-16");
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		id = _os_.unmarshal_int();
		// Must use the same encoding argument as marshal or the name will not read back as
		// written.
		name = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScQuit)
		{
			ScQuit _o_ = (ScQuit)_o1_;
			if (id != _o_.id) return false;
			if (!name.Equals(_o_.name)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Adds id to the name's string hash, so instances that compare equal also hash alike.
		int _h_ = 0;
		_h_ += id;
		_h_ += name.GetHashCode();
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append("T").Append(name.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScQuit();
		}
	}
}
}
