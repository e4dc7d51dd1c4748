/*
 * Wraps a single OnlineChatRoleInfo as a society message that SocietyManager.Response handles. It
 * is written and read only through that record's own marshal and unmarshal, so the wire layout is
 * whatever OnlineChatRoleInfo defines. Equality, hash and text output all delegate to the same
 * record.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScOnlineChatAdd : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310754;

	public OnlineChatRoleInfo changedroleinfo;

	/// <summary>
	/// Preallocates changedroleinfo because unmarshal reads into the existing object instead of
	/// creating one.
	/// </summary>
	public ScOnlineChatAdd()
	{
		changedroleinfo = new OnlineChatRoleInfo();
	}

	public ScOnlineChatAdd(OnlineChatRoleInfo _changedroleinfo_)
	{
		changedroleinfo = _changedroleinfo_;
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
		if (!changedroleinfo._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(changedroleinfo);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		changedroleinfo.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScOnlineChatAdd)
		{
			ScOnlineChatAdd _o_ = (ScOnlineChatAdd)_o1_;
			if (!changedroleinfo.Equals(_o_.changedroleinfo)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// Adding to 0 leaves the hash equal to the record's own hash.
		_h_ += changedroleinfo.GetHashCode();
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		// Output is the record's text between parentheses with a trailing comma after it.
		_sb_.Append("(");
		_sb_.Append(changedroleinfo).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScOnlineChatAdd();
		}
	}
}
}
