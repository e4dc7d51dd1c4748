/*
 * Protocol message carrying a single RankPlayerInfo, which process passes to RankManager.Response.
 * Its wire form is exactly the nested player record: marshal writes it, and unmarshal reads it
 * back into the existing instance.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankAddPlayer : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245225;


	public RankPlayerInfo playerinfo;

	public ScRankAddPlayer()
	{

		// Allocated here because unmarshal fills playerinfo in place instead of creating it, so
		// the Factory's blank instance must already hold one.
		playerinfo = new RankPlayerInfo();
	}

	public ScRankAddPlayer(RankPlayerInfo _playerinfo_)
	{

		this.playerinfo = _playerinfo_;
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
		// Validity is entirely that of the nested record.
		if (!playerinfo._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		// The cast selects the OctetsStream overload for nested records.
		_os_.marshal((Marshal)playerinfo);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		playerinfo.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankAddPlayer)
		{
			ScRankAddPlayer _o_ = (ScRankAddPlayer)_o1_;
			if (!playerinfo.Equals(_o_.playerinfo)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += playerinfo.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(playerinfo).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankAddPlayer(); }
	}
}

}
