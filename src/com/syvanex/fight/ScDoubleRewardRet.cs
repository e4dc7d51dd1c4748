/*
 * Protocol message 1245219 that carries a return code, an exp amount and a money amount as three
 * ints, forwarded to FightManager.Response when processed. marshal writes retcode, exp, then
 * money, and unmarshal reads them back in the same order, so neither side can reorder the fields
 * alone.
 */
using com.syvanex.io;
using System;

namespace com.syvanex.fight
{
//1245219
public class ScDoubleRewardRet : xio.Protocol
{
	public class Factory : IFactory
	{
	        public Factory()
	        {
	        }
	        public xio.Protocol Create()
	        {
	            return new ScDoubleRewardRet();
	        }
	}

    public const int PROTOCOL_TYPE = 1245219;
	public int retcode;
	public int exp;
	public int money;

    public ScDoubleRewardRet()
    {
        
    }

	
	public ScDoubleRewardRet(int _retcode_, int _exp_, int _money_)
	{
		retcode = _retcode_;
		exp = _exp_;
		money = _money_;
	}

	protected override void process()
    {
        FightManager.Response(this);
    }

	public override int getType()
	{
	    return 1245219;
	}
	
	public  bool _validator_()
	{
		// There is no range check: negative or zero amounts and any retcode all pass.
		return true;
	}
	
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(retcode);
		_os_.marshal(exp);
		_os_.marshal(money);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		retcode = _os_.unmarshal_int();
		exp = _os_.unmarshal_int();
		money = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true; 
		if (_o1_ is ScDoubleRewardRet) 
		{
			var _o_ = (ScDoubleRewardRet)_o1_;
			if (retcode != _o_.retcode) return false;
			if (exp != _o_.exp) return false;
			if (money != _o_.money) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_=0;
		_h_+=retcode;
		// The hash is the sum of the three ints; for example, retcode 0, exp 50 and money 20 give
		// 70.
		_h_+=exp;
		_h_+=money;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(retcode).Append(",");
		_sb_.Append(exp).Append(",");
		_sb_.Append(money).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public  int CompareTo(ScDoubleRewardRet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Compares field by field in declaration order and stops at the first nonzero difference,
		// so retcode decides before exp and exp before money.
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		_c_ = exp - _o_.exp;
		if (0 != _c_) return _c_;
		_c_ = money - _o_.money;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}
