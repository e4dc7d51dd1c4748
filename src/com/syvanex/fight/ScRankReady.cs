/*
 * Ranking readiness message with three ints, ranktype, ready and waittime, which process forwards
 * to RankManager.Response. marshal and unmarshal move the three values in that order, and Equals,
 * GetHashCode, ToString and CompareTo walk the same sequence.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankReady : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245231;


	public int ranktype;
	public int ready;
	public int waittime;

	public ScRankReady()
	{

	}

	public ScRankReady(int _ranktype_, int _ready_, int _waittime_)
	{

		this.ranktype = _ranktype_;
		this.ready = _ready_;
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
		// The order here defines the wire layout and must mirror unmarshal field for field.
		_os_.marshal(ranktype);
		_os_.marshal(ready);
		_os_.marshal(waittime);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		ranktype = _os_.unmarshal_int();
		ready = _os_.unmarshal_int();
		waittime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankReady)
		{
			ScRankReady _o_ = (ScRankReady)_o1_;
			if (ranktype != _o_.ranktype) return false;
			if (ready != _o_.ready) return false;
			if (waittime != _o_.waittime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// Plain sum of the three ints: (1,1,30) hashes to 32.
		_h_ += ranktype;
		_h_ += ready;
		_h_ += waittime;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Output looks like "(2,1,30,)", with one trailing comma per field.
		_sb_.Append(ranktype).Append(",");
		_sb_.Append(ready).Append(",");
		_sb_.Append(waittime).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScRankReady _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Lexicographic compare by difference: ranktype decides first, then ready, then waittime;
		// (2,1,30) against (2,0,60) returns 1 from the ready step.
		_c_ = ranktype - _o_.ranktype;
		if (0 != _c_) return _c_;
		_c_ = ready - _o_.ready;
		if (0 != _c_) return _c_;
		_c_ = waittime - _o_.waittime;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankReady(); }
	}
}

}
