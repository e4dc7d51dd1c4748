/*
 * Society message pairing an int id with an int online value, sent as two ints in that order and
 * handed to SocietyManager.Response when processed. Equality, hash, text and ordering all use both
 * fields, with id taking precedence in the ordering.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScOnlineStateChange : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310735;

	public int id;
	public int online;

	public ScOnlineStateChange()
	{
	}

	public ScOnlineStateChange(int _id_, int _online_)
	{
		id = _id_;
		online = _online_;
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
		_os_.marshal(online);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		id = _os_.unmarshal_int();
		online = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScOnlineStateChange)
		{
			ScOnlineStateChange _o_ = (ScOnlineStateChange)_o1_;
			if (id != _o_.id) return false;
			if (online != _o_.online) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Sums the two fields: id 12 with online 1 hashes to 13, so swapped values such as id 1
		// with online 12 give the same hash.
		int _h_ = 0;
		_h_ += id;
		_h_ += online;
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append(online).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares id first and the online values only on a tie: (5,1) against (5,0) gives 1.
	/// </summary>
	public int CompareTo(ScOnlineStateChange _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = id - _o_.id;
		if (0 != _c_) return _c_;
		_c_ = online - _o_.online;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScOnlineStateChange();
		}
	}
}
}
