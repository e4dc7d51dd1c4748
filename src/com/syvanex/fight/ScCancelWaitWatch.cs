/*
 * Field-less protocol message, type 1245264, whose arrival alone is the signal. marshal and
 * unmarshal read and write no bytes, and process passes the instance to FightManager.Response.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
//1245264
public class ScCancelWaitWatch : xio.Protocol
{
	public class Factory : IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScCancelWaitWatch();
		}
	}

	public const int PROTOCOL_TYPE = 1245264;

	public ScCancelWaitWatch()
	{
	}

	protected override void process()
	{
        FightManager.Response(this);
	}

	public override int getType()
	{
		return 1245264;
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
		if (_o1_ == this)
			return true;
		if (_o1_ is ScCancelWaitWatch)
		{
			// With no fields to compare, any two instances are equal, which matches the constant
			// hash of 0 and CompareTo always returning 0.
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScCancelWaitWatch _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}
}
}
