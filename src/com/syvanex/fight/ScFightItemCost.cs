/*
 * Protocol message 1245242 that carries an int-to-int map, forwarded to FightManager.Response when
 * processed. On the wire the entry count comes first in compact form, followed by each key and
 * value as plain ints.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.fight
{
//1245242
public class ScFightItemCost : xio.Protocol
{
	public class Factory : IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScFightItemCost();
		}
	}

	public const int PROTOCOL_TYPE = 1245242;
	public Dictionary<int, int> cost;

	public ScFightItemCost()
	{
		cost = new Dictionary<int, int>();
	}

	public ScFightItemCost(Dictionary<int, int> _cost_)
	{
		cost = _cost_;
	}

	protected override void process()
	{
        FightManager.Response(this);
	}

	public override int getType()
	{
		return 1245242;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.compact_uint32(cost.Count);
		foreach (var _e_ in cost)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		// Reads the count, then that many key-value pairs; a count of 0 leaves cost unchanged.
		// Entries are added to the existing dictionary, and a repeated key makes Dictionary.Add
		// throw ArgumentException.
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
		{
			int _k_ = _os_.unmarshal_int();
			int _v_ = _os_.unmarshal_int();
			cost.Add(_k_, _v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;
		if (_o1_ is ScFightItemCost)
		{
			var _o_ = (ScFightItemCost)_o1_;
			// Dictionary does not override Equals, so this is a reference comparison that is true
			// only when both messages share one dictionary instance.
			if (!(cost.Equals(_o_.cost))) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += cost.GetHashCode();
		return _h_;
	}

	public override String ToString()
	{
		var _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(cost).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}
}
