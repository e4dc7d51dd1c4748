/*
 * Invitation message for the ranking flow carrying the inviter's id, a rank type and a
 * friend.BasicInfo record, which process passes to RankManager.Response. The two ints are written
 * first and the nested BasicInfo last. unmarshal reads them back in the same order into the
 * already allocated inviterinfo.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankInvite : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245221;


	public int inviterid;
	public int ranktype;
	public com.syvanex.friend.BasicInfo inviterinfo;

	public ScRankInvite()
	{

		// Needed because unmarshal decodes into inviterinfo in place; a null here would make
		// decoding a Factory-built instance throw.
		inviterinfo = new com.syvanex.friend.BasicInfo();
	}

	public ScRankInvite(int _inviterid_, int _ranktype_, com.syvanex.friend.BasicInfo _inviterinfo_)
	{

		this.inviterid = _inviterid_;
		this.ranktype = _ranktype_;
		this.inviterinfo = _inviterinfo_;
	}

	protected override void process()
	{
		RankManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		// Only the nested record has checks; the two ints accept any value.
		if (!inviterinfo._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(inviterid);
		_os_.marshal(ranktype);
		_os_.marshal((Marshal)inviterinfo);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		inviterid = _os_.unmarshal_int();
		ranktype = _os_.unmarshal_int();
		inviterinfo.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankInvite)
		{
			ScRankInvite _o_ = (ScRankInvite)_o1_;
			if (inviterid != _o_.inviterid) return false;
			if (ranktype != _o_.ranktype) return false;
			if (!inviterinfo.Equals(_o_.inviterinfo)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// Sum of both ints and the nested record's hash, so swapping inviterid and ranktype gives
		// the same hash.
		_h_ += inviterid;
		_h_ += ranktype;
		_h_ += inviterinfo.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(inviterid).Append(",");
		_sb_.Append(ranktype).Append(",");
		_sb_.Append(inviterinfo).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankInvite(); }
	}
}

}
