/*
 * Society message with two ints, contripoint and rankinsociety, sent in that order and given to
 * SocietyManager.Response when processed. Both fields count in equality, the hash is their sum,
 * and ordering compares contripoint first and rankinsociety only on a tie.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScSelfSocietyInfo : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310764;

	public int contripoint;
	public int rankinsociety;

	/// <summary>
	/// Both fields default to 0 until set by the other constructor or overwritten by unmarshal.
	/// </summary>
	public ScSelfSocietyInfo()
	{
	}

	public ScSelfSocietyInfo(int _contripoint_, int _rankinsociety_)
	{
		contripoint = _contripoint_;
		rankinsociety = _rankinsociety_;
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
		_os_.marshal(contripoint);
		_os_.marshal(rankinsociety);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		contripoint = _os_.unmarshal_int();
		rankinsociety = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScSelfSocietyInfo)
		{
			ScSelfSocietyInfo _o_ = (ScSelfSocietyInfo)_o1_;
			if (contripoint != _o_.contripoint) return false;
			if (rankinsociety != _o_.rankinsociety) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Sum of the two fields: contripoint 100 with rankinsociety 2 hashes to 102.
		int _h_ = 0;
		_h_ += contripoint;
		_h_ += rankinsociety;
		return _h_;
	}

	/// <summary>
	/// Each field is followed by a comma, so the values above print as "(100,2,)".
	/// </summary>
	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(contripoint).Append(",");
		_sb_.Append(rankinsociety).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// A same-reference check returns 0 at once; otherwise contripoint 50 against 40 yields 10
	/// without looking at the rank.
	/// </summary>
	public int CompareTo(ScSelfSocietyInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = contripoint - _o_.contripoint;
		if (0 != _c_) return _c_;
		_c_ = rankinsociety - _o_.rankinsociety;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScSelfSocietyInfo();
		}
	}
}
}
