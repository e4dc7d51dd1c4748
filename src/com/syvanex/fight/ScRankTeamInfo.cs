/*
 * Team roster message for the ranking flow: a rank type plus a list of RankPlayerInfo, which
 * process forwards to RankManager.Response. On the wire the rank type comes first, then the player
 * count as a compact unsigned int, then each player record in list order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.fight
{

public class ScRankTeamInfo : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245224;


	public int ranktype;
	public List<RankPlayerInfo> players;

	public ScRankTeamInfo()
	{

		// unmarshal adds to this list rather than replacing it, so a blank instance must start
		// with an empty list.
		players = new List<RankPlayerInfo>();
	}

	public ScRankTeamInfo(int _ranktype_, List<RankPlayerInfo> _players_)
	{

		this.ranktype = _ranktype_;
		this.players = _players_;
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
		// Fails on the first invalid player; an empty list validates.
		foreach (RankPlayerInfo _v_ in players)
			if (!_v_._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(ranktype);
		// The count prefix tells unmarshal how many records to read back.
		_os_.compact_uint32(players.Count);
		foreach (RankPlayerInfo _v_ in players) {
			_os_.marshal((Marshal)_v_);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		ranktype = _os_.unmarshal_int();
		// Counts down from the decoded count; a count of 0 skips the loop and leaves players as it
		// was.
		for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) {
			RankPlayerInfo _v_ = new RankPlayerInfo();
			_v_.unmarshal(_os_);
			players.Add(_v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankTeamInfo)
		{
			ScRankTeamInfo _o_ = (ScRankTeamInfo)_o1_;
			if (ranktype != _o_.ranktype) return false;
			if (!players.Equals(_o_.players)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += ranktype;
		_h_ += players.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(ranktype).Append(",");
		_sb_.Append(players).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankTeamInfo(); }
	}
}

}
