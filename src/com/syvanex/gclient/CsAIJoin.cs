/*
 * Carries a room id and a role id as a two-int message. marshal writes roomid then roleid to an
 * OctetsStream, and unmarshal reads them back in that same order, so the two methods must change
 * together. The nested Factory yields a blank instance for unmarshal to fill, and getType reports
 * PROTOCOL_TYPE for it.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsAIJoin : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441904;

	public int roomid;
	public int roleid;

	public CsAIJoin()
	{
	}

	public CsAIJoin(int _roomid_ , int _roleid_ )
	{
		// variables declaration & initialization

		roomid = _roomid_;
		roleid = _roleid_;
	}

	/// <summary>
	/// Empty, so receiving this message runs no handling inside this class.
	/// </summary>
	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roomid);
		_os_.marshal(roleid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roomid = _os_.unmarshal_int();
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

		if (_o1_ is CsAIJoin)
		{
			CsAIJoin _o_ = (CsAIJoin)_o1_;
			if (roomid != _o_.roomid) return false;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the fields, so objects that Equals calls equal get equal hashes, while swapped values
	/// such as (3,7) and (7,3) collide.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roomid;
		_h_ += roleid;
		return _h_;
	}

	/// <summary>
	/// Every field is followed by a comma, so roomid 3 and roleid 7 print as "(3,7,)".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by roomid first and uses roleid only to break ties, returning the raw difference of
	/// the first unequal field.
	/// </summary>
	public int CompareTo(CsAIJoin _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}
	#endregion
	public class Factory : com.syvanex.io.IFactory
	{
		public Factory() {
		}

		public xio.Protocol Create()
		{
			return new CsAIJoin();
		}
	}
}
}
