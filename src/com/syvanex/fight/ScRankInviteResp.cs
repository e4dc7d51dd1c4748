/*
 * Reply to a ranking invitation carrying a return code and the invitee's id, which process hands
 * to RankManager.Response. Both ints go on the wire as retcode then inviteeid, and equality,
 * hashing, text and ordering use the same pair.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankInviteResp : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245223;


	public int retcode;
	public int inviteeid;

	public ScRankInviteResp()
	{

	}

	public ScRankInviteResp(int _retcode_, int _inviteeid_)
	{

		this.retcode = _retcode_;
		this.inviteeid = _inviteeid_;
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
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		// Write order must match unmarshal: swapping these two lines would make the receiver read
		// the code as the id.
		_os_.marshal(retcode);
		_os_.marshal(inviteeid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		retcode = _os_.unmarshal_int();
		inviteeid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankInviteResp)
		{
			ScRankInviteResp _o_ = (ScRankInviteResp)_o1_;
			if (retcode != _o_.retcode) return false;
			if (inviteeid != _o_.inviteeid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += retcode;
		_h_ += inviteeid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Prints as "(retcode,inviteeid,)", e.g. "(0,7,)".
		_sb_.Append(retcode).Append(",");
		_sb_.Append(inviteeid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScRankInviteResp _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Ordering is by retcode first; inviteeid only breaks ties, e.g. (0,7) against (0,9) gives
		// -2.
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		_c_ = inviteeid - _o_.inviteeid;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankInviteResp(); }
	}
}

}
