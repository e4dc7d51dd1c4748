/*
 * Carries a society message made of an int id and a Property record, which is handed to
 * SocietyManager.Response when processed. The nested Factory builds an empty instance whose
 * preallocated prop lets unmarshal fill it in place. marshal and unmarshal must keep the same
 * field order, id first and then prop.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScNewMemberRequest : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310732;

	public int id;
	public com.syvanex.user.Property prop;

	/// <summary>
	/// Allocates prop because unmarshal calls prop.unmarshal instead of assigning, so it needs an
	/// existing object to fill.
	/// </summary>
	public ScNewMemberRequest()
	{
		prop = new com.syvanex.user.Property();
	}

	public ScNewMemberRequest(int _id_, com.syvanex.user.Property _prop_)
	{
		id = _id_;
		prop = _prop_;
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
	/// Valid only when the nested prop is valid; id is not checked.
	/// </summary>
	public bool _validator_()
	{
		if (!prop._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(id);
		_os_.marshal(prop);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		id = _os_.unmarshal_int();
		prop.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		// A null argument fails the type test below and returns false.
		if (_o1_ == this) return true;
		if (_o1_ is ScNewMemberRequest)
		{
			ScNewMemberRequest _o_ = (ScNewMemberRequest)_o1_;
			if (id != _o_.id) return false;
			if (!prop.Equals(_o_.prop)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += id;
		_h_ += prop.GetHashCode();
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append(prop).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScNewMemberRequest();
		}
	}
}
}
