/*
 * Result message carrying a single retcode, which process forwards to FightManager.Response. The
 * code is the only thing on the wire, and Equals, GetHashCode, ToString and CompareTo all use just
 * that value.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRepareLastEquipsRet : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245217;


	public int retcode;

	public ScRepareLastEquipsRet()
	{

	}

	public ScRepareLastEquipsRet(int _retcode_)
	{

		this.retcode = _retcode_;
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
		// No range check is made, so any retcode passes validation.
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		// This is the only field, so marshal and unmarshal each move exactly one int.
		_os_.marshal(retcode);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		retcode = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRepareLastEquipsRet)
		{
			ScRepareLastEquipsRet _o_ = (ScRepareLastEquipsRet)_o1_;
			if (retcode != _o_.retcode) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += retcode;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Renders as "(1,)" for retcode 1.
		_sb_.Append(retcode).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScRepareLastEquipsRet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Orders by retcode difference: 1 against 0 returns 1.
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRepareLastEquipsRet(); }
	}
}

}
