/*
 * Protocol message 1245191 that pairs a nested PlayerInfo with a role id and hands it to
 * FightManager.Response when processed. The PlayerInfo is marshaled first through its own
 * serialization, then the role id, and unmarshal reads them back in that same order.
 */
using com.syvanex.io;
using System;

namespace com.syvanex.fight
{
//1245191
public class ScAddPlayer : xio.Protocol
{
	public class Factory : IFactory
	{
	        public Factory()
	        {
	        }
	        public xio.Protocol Create()
	        {
	            return new ScAddPlayer();
	        }
	}

    public const int PROTOCOL_TYPE = 1245191;
	public PlayerInfo playerinfo;
	public int roleid;

    public ScAddPlayer()
    {
        // A blank instance must already hold a PlayerInfo, because unmarshal decodes into this
        // existing object instead of creating a new one.
        playerinfo = new PlayerInfo();
    }

	
	public ScAddPlayer(PlayerInfo _playerinfo_, int _roleid_)
	{
		playerinfo = _playerinfo_;
		roleid = _roleid_;
	}

	protected override void process()
    {
        FightManager.Response(this);
    }

	public override int getType()
	{
	    return 1245191;
	}
	
	public  bool _validator_()
	{
		// Validity rests entirely on the nested PlayerInfo; roleid is not checked.
		if (!playerinfo._validator_()) return false;
		return true;
	}
	
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(playerinfo);
		_os_.marshal(roleid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		playerinfo.unmarshal(_os_);
		roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true; 
		if (_o1_ is ScAddPlayer) 
		{
			var _o_ = (ScAddPlayer)_o1_;
			if (!playerinfo.Equals(_o_.playerinfo)) return false;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_=0;
		_h_+=playerinfo.GetHashCode();
		_h_+=roleid;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// Appends the PlayerInfo's own ToString text before the role id.
		_sb_.Append(playerinfo).Append(",");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}
}
