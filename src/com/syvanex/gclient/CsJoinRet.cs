/*
 * Reports a join result as a room id, a result code and a role id, marshalled and unmarshalled as
 * three ints in that exact order. JOIN_SUCCESS and JOIN_ERROR are declared beside retcode, but
 * nothing here checks retcode against them.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsJoinRet : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441903;

	public const int JOIN_SUCCESS= 0;
	public const int JOIN_ERROR= 1;
	public int roomid;
	public int retcode;
	public int roleid;

	public CsJoinRet()
	{
	}

	public CsJoinRet(int _roomid_ , int _retcode_ , int _roleid_ )
	{
		// variables declaration & initialization

		roomid = _roomid_;
		retcode = _retcode_;
		roleid = _roleid_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Returns true for any retcode.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	#region Marshal
	/// <summary>
	/// The order is roomid, retcode, roleid, and unmarshal below must read in the same order.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roomid);
		_os_.marshal(retcode);
		_os_.marshal(roleid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roomid = _os_.unmarshal_int();
		retcode = _os_.unmarshal_int();
		roleid = _os_.unmarshal_int();
		return _os_;
	}

	#endregion

	#region Common
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}

		if (_o1_ is CsJoinRet)
		{
			CsJoinRet _o_ = (CsJoinRet)_o1_;
			if (roomid != _o_.roomid) return false;
			if (retcode != _o_.retcode) return false;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums all three ints, so room 1, retcode JOIN_ERROR (1) and role 5 hash to 7.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roomid;
		_h_ += retcode;
		_h_ += roleid;
		return _h_;
	}

	/// <summary>
	/// Those same values print as "(1,1,5,)".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(retcode).Append(",");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// roomid decides first, then retcode, then roleid.
	/// </summary>
	public int CompareTo(CsJoinRet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}
	#endregion
}
}
