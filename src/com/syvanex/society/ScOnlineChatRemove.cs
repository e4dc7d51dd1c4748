/*
 * Society message holding one int role, serialized as a single int and passed to
 * SocietyManager.Response on processing. It also defines equality, a hash equal to role itself,
 * and an ordering by role.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScOnlineChatRemove : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310755;

	public int role;

	public ScOnlineChatRemove()
	{
	}

	public ScOnlineChatRemove(int _role_)
	{
		role = _role_;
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
	/// No field is constrained, so every value passes.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(role);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		role = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScOnlineChatRemove)
		{
			ScOnlineChatRemove _o_ = (ScOnlineChatRemove)_o1_;
			if (role != _o_.role) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += role;
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(role).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by the difference of the roles: role 7 against role 3 gives 4, and a positive result
	/// means this instance sorts after. The same reference returns 0 without subtracting.
	/// </summary>
	public int CompareTo(ScOnlineChatRemove _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = role - _o_.role;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScOnlineChatRemove();
		}
	}
}
}
