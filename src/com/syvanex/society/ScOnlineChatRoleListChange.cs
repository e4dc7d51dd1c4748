/*
 * Society message carrying one changed OnlineChatRoleInfo record, which processing passes to
 * SocietyManager.Response. Its whole wire form, equality, hash and text come from that single
 * record. The nested Factory gives an empty instance for unmarshal to fill.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScOnlineChatRoleListChange : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310754;

	public OnlineChatRoleInfo changedroleinfo;

	/// <summary>
	/// Preallocated because unmarshal fills changedroleinfo in place rather than assigning a new
	/// one.
	/// </summary>
	public ScOnlineChatRoleListChange()
	{
		changedroleinfo = new OnlineChatRoleInfo();
	}

	public ScOnlineChatRoleListChange(OnlineChatRoleInfo _changedroleinfo_)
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

	/// <summary>
	/// Validity is exactly that of the contained record.
	/// </summary>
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
		if (_o1_ is ScOnlineChatRoleListChange)
		{
			ScOnlineChatRoleListChange _o_ = (ScOnlineChatRoleListChange)_o1_;
			if (!changedroleinfo.Equals(_o_.changedroleinfo)) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The hash equals the record's own hash, since it is added to 0.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += changedroleinfo.GetHashCode();
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(changedroleinfo).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScOnlineChatRoleListChange();
		}
	}
}
}
