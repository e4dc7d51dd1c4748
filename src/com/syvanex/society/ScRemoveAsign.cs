/*
 * Society message pairing an int id with an int membertype, written and read as two ints in that
 * order and passed to SocietyManager.Response during processing. The two fields also drive
 * equality, an additive hash, and an ordering that puts id before membertype.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScRemoveAsign : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310744;

	public int id;
	public int membertype;

	public ScRemoveAsign()
	{
	}

	public ScRemoveAsign(int _id_, int _membertype_)
	{
		id = _id_;
		membertype = _membertype_;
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
	/// Any pair of values is accepted.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(id);
		_os_.marshal(membertype);
		return _os_;
	}

	/// <summary>
	/// Reads must mirror marshal's order; swapping them would put the sent membertype into id.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		id = _os_.unmarshal_int();
		membertype = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRemoveAsign)
		{
			ScRemoveAsign _o_ = (ScRemoveAsign)_o1_;
			if (id != _o_.id) return false;
			if (membertype != _o_.membertype) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Sum of the two fields: id 4 with membertype 2 hashes to 6.
		int _h_ = 0;
		_h_ += id;
		_h_ += membertype;
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append(membertype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Subtracts field by field: id 8 against 8 ties, then membertype 2 against 5 gives -3, so this
	/// instance sorts first.
	/// </summary>
	public int CompareTo(ScRemoveAsign _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = id - _o_.id;
		if (0 != _c_) return _c_;
		_c_ = membertype - _o_.membertype;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScRemoveAsign();
		}
	}
}
}
