/*
 * Single-field ranking message carrying a roleid, which process passes to RankManager.Response.
 * The id is the whole wire body, written by marshal and read back by unmarshal.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankQuit : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245228;


	public int roleid;

	public ScRankQuit()
	{

	}

	public ScRankQuit(int _roleid_)
	{

		this.roleid = _roleid_;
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
		_os_.marshal(roleid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankQuit)
		{
			ScRankQuit _o_ = (ScRankQuit)_o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The hash equals the roleid itself, so role 42 hashes to 42.
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Renders as "(42,)" for roleid 42.
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScRankQuit _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Ordering is the difference of the ids: roleid 5 against 8 returns -3, and equal ids
		// return 0.
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankQuit(); }
	}
}

}
