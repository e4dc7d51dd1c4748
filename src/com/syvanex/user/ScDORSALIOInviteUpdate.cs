/*
 * Carries a single DORSALIOInviteRoleInfo entry and passes the decoded message to
 * UserManager.Response. The entry encodes and decodes itself. Equals, GetHashCode and ToString all
 * defer to it.
 */
namespace com.syvanex.user
{
using System;
using com.syvanex.io;
public class ScDORSALIOInviteUpdate : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114151;
	
	public com.syvanex.user.DORSALIOInviteRoleInfo info;
	
	/// <summary>
	/// Creates the entry up front, because unmarshal fills the existing object in place instead of
	/// creating one.
	/// </summary>
	public ScDORSALIOInviteUpdate()
	{
		info = new com.syvanex.user.DORSALIOInviteRoleInfo();
	}
	
	public ScDORSALIOInviteUpdate(com.syvanex.user.DORSALIOInviteRoleInfo _info_)
	{
		info = _info_;
	}

	protected override void process() {
		UserManager.Response(this);
	}
	

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		// Validity depends entirely on the contained entry.
		if (!info._validator_()) return false;
		return true;
	}
	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(info);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		info.unmarshal(_os_);
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScDORSALIOInviteUpdate _o_ = _o1_ as com.syvanex.user.ScDORSALIOInviteUpdate;
		if (_o_ == null) return false;
		if (!info.Equals(_o_.info)) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += info.GetHashCode();
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(info).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : global::com.syvanex.io.IFactory
	{
		public Factory()
		{
		}
		public global::xio.Protocol Create()
		{
            return new com.syvanex.user.ScDORSALIOInviteUpdate();
		}
	}
}
}
