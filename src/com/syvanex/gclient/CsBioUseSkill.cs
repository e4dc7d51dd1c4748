/*
 * Pairs a role id with a skill id on the wire. marshal writes roleid then skillid, unmarshal reads
 * them in that order, and the nested Factory supplies the blank instance that unmarshal fills.
 * Equals, GetHashCode, ToString and CompareTo all look at the same two fields.
 */
using System.Text;

namespace com.syvanex.gclient {
public class CsBioUseSkill : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441963;

	public int roleid;
	public int skillid;

	public CsBioUseSkill()
	{
	}

	public CsBioUseSkill(int _roleid_ , int _skillid_ )
	{
		// variables declaration & initialization

		roleid = _roleid_;
		skillid = _skillid_;
	}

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
	/// <summary>
	/// The write order here defines the byte layout that unmarshal below expects.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(skillid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		skillid = _os_.unmarshal_int();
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

		if (_o1_ is CsBioUseSkill)
		{
			CsBioUseSkill _o_ = (CsBioUseSkill)_o1_;
			if (roleid != _o_.roleid) return false;
			if (skillid != _o_.skillid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sum of both ids, so roleid 1 with skillid 9 and roleid 9 with skillid 1 share a hash.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += skillid;
		return _h_;
	}

	/// <summary>
	/// Prints roleid 1 and skillid 9 as "(1,9,)", with a trailing comma.
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(skillid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// roleid decides first, and skillid is compared only on a tie.
	/// </summary>
	public int CompareTo(CsBioUseSkill _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = skillid - _o_.skillid;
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
			return new CsBioUseSkill();
		}
	}
}
}
