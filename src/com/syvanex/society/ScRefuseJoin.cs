/*
 * Society message naming a society by int id and string name, serialized as the int followed by a
 * "utf-16" string and dispatched to SocietyManager.Response when processed. The Factory supplies
 * an empty instance whose fields unmarshal then overwrites in the order marshal wrote them.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScRefuseJoin : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310746;

	public int societyid;
	public System.String societyname;

	public ScRefuseJoin()
	{
		// Starts empty so the string calls in Equals, GetHashCode and ToString work before
		// unmarshal.
		societyname = "";
	}

	public ScRefuseJoin(int _societyid_, System.String _societyname_)
	{
		societyid = _societyid_;
		societyname = _societyname_;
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

	/// <summary>
	/// Neither field is checked, so this always returns true.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(societyid);
		_os_.marshal(societyname, "utf-16");
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		societyid = _os_.unmarshal_int();
		societyname = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRefuseJoin)
		{
			ScRefuseJoin _o_ = (ScRefuseJoin)_o1_;
			if (societyid != _o_.societyid) return false;
			if (!societyname.Equals(_o_.societyname)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += societyid;
		_h_ += societyname.GetHashCode();
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(societyid).Append(",");
		// Prints "T" and the name length rather than the name: society 4 named "abc" appears as
		// "(4,T3,)".
		_sb_.Append("T").Append(societyname.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScRefuseJoin();
		}
	}
}
}
