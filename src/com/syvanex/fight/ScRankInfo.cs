/*
 * Ranking status message holding three integers, readynum, fightnum and waittime, which process
 * hands to RankManager.Response. Serialization writes and reads the three ints in declaration
 * order, and equality, hashing, text and ordering walk the same fields in that order.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankInfo : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245245;


	public int readynum;
	public int fightnum;
	public int waittime;

	public ScRankInfo()
	{

	}

	public ScRankInfo(int _readynum_, int _fightnum_, int _waittime_)
	{

		this.readynum = _readynum_;
		this.fightnum = _fightnum_;
		this.waittime = _waittime_;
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
		// This order must stay identical to unmarshal, since the stream carries no field tags.
		_os_.marshal(readynum);
		_os_.marshal(fightnum);
		_os_.marshal(waittime);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		readynum = _os_.unmarshal_int();
		fightnum = _os_.unmarshal_int();
		waittime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankInfo)
		{
			ScRankInfo _o_ = (ScRankInfo)_o1_;
			if (readynum != _o_.readynum) return false;
			if (fightnum != _o_.fightnum) return false;
			if (waittime != _o_.waittime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The hash is the plain sum, so (1,2,3) and (3,2,1) both hash to 6.
		_h_ += readynum;
		_h_ += fightnum;
		_h_ += waittime;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Each value is followed by a comma, so (3,5,10) prints as "(3,5,10,)".
		_sb_.Append(readynum).Append(",");
		_sb_.Append(fightnum).Append(",");
		_sb_.Append(waittime).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScRankInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Fields are compared in order by difference; readynum 3 against 5 returns -2 without
		// looking at the rest.
		_c_ = readynum - _o_.readynum;
		if (0 != _c_) return _c_;
		_c_ = fightnum - _o_.fightnum;
		if (0 != _c_) return _c_;
		_c_ = waittime - _o_.waittime;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankInfo(); }
	}
}

}
