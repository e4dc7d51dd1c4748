/*
 * Message naming a rejector id, which process passes to FightManager.Response rather than to the
 * rank handler. The single int is the entire wire body.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScReject : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245198;


	public int rejector;

	public ScReject()
	{

	}

	public ScReject(int _rejector_)
	{

		this.rejector = _rejector_;
	}

	protected override void process()
	{
		FightManager.Response(this);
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
		// Written alone, so unmarshal reads exactly one int back.
		_os_.marshal(rejector);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		rejector = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScReject)
		{
			ScReject _o_ = (ScReject)_o1_;
			// Equality depends only on rejector.
			if (rejector != _o_.rejector) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += rejector;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Renders as "(10,)" for rejector 10.
		_sb_.Append(rejector).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScReject _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Orders by id difference: rejector 10 against 4 returns 6.
		_c_ = rejector - _o_.rejector;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScReject(); }
	}
}

}
