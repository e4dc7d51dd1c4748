/*
 * Message carrying one int cost. Its wire body is that int alone, and comparison, hashing and text
 * all derive from it.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScReliveCost : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245241;


	public int cost;

	public ScReliveCost()
	{

	}

	public ScReliveCost(int _cost_)
	{

		this.cost = _cost_;
	}

	/// <summary>
	/// process is empty, so unlike its neighbours this message is not routed to any manager from
	/// here.
	/// </summary>
	protected override void process()
	{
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
		_os_.marshal(cost);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		cost = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScReliveCost)
		{
			ScReliveCost _o_ = (ScReliveCost)_o1_;
			if (cost != _o_.cost) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// Hash equals cost, so two messages with cost 50 share hash 50.
		_h_ += cost;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(cost).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScReliveCost _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Orders by cost difference, e.g. cost 50 against 20 returns 30.
		_c_ = cost - _o_.cost;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScReliveCost(); }
	}
}

}
