/*
 * Field-less protocol message for the ranking flow that process passes to RankManager.Response.
 * marshal and unmarshal leave the stream untouched, so its body on the wire is empty.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankDismiss : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245232;



	public ScRankDismiss()
	{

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
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		// With no fields, any two ScRankDismiss instances compare equal, which matches the
		// constant zero hash and CompareTo returning 0.
		if (_o1_ is ScRankDismiss)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScRankDismiss _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRankDismiss(); }
	}
}

}
