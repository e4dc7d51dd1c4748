/*
 * Sends an equipment index, an actor id and an int-to-int map. marshal writes the two ints, then
 * the map's entry count in compact form, then each key followed by its value. unmarshal reads the
 * same sequence and adds each pair to equipmap. The default constructor creates the empty map that
 * unmarshal relies on, while the three-argument constructor keeps the caller's map object itself.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.gclient {
public class CsChooseEquip : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441913;

	public int equipindex;
	public int actorid;
	public Dictionary<int, int> equipmap;

	/// <summary>
	/// Without this map, unmarshal would fail on its first Add.
	/// </summary>
	public CsChooseEquip()
	{
		// variables declaration & initialization
		equipmap = new Dictionary<int, int>();
	}

	public CsChooseEquip(int _equipindex_ , int _actorid_ , Dictionary<int, int> _equipmap_ )
	{
		// variables declaration & initialization

		equipindex = _equipindex_;
		actorid = _actorid_;
		equipmap = _equipmap_;
	}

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

	#region Marshal
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(equipindex);
		_os_.marshal(actorid);
		// The count comes first so the reader knows how many key/value pairs follow. An empty map
		// writes a count of zero and nothing else.
		_os_.compact_uint32(equipmap.Count);
		// Pairs are written in the dictionary's enumeration order.
		foreach(KeyValuePair<int, int> _v_ in equipmap)
		{
			_os_.marshal(_v_.Key);
			_os_.marshal(_v_.Value);
		}
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		equipindex = _os_.unmarshal_int();
		actorid = _os_.unmarshal_int();
		// Counts down from the decoded entry count, so a count of zero skips the loop.
		for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; _i_--)
		{
			int _k_;
			_k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			// Add throws ArgumentException if a key repeats, and pairs already in the map remain
			// alongside the new ones.
			equipmap.Add(_k_, _v_);
		}
		return _os_;
	}

	#endregion

	#region Common
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}

		if (_o1_ is CsChooseEquip)
		{
			CsChooseEquip _o_ = (CsChooseEquip)_o1_;
			if (equipindex != _o_.equipindex) return false;
			if (actorid != _o_.actorid) return false;
			if (!equipmap.Equals(_o_.equipmap)) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds the two ints to the map's own hash code.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += equipindex;
		_h_ += actorid;
		_h_ += equipmap.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(equipindex).Append(",");
		_sb_.Append(actorid).Append(",");
		_sb_.Append(equipmap).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	#endregion
	public class Factory : com.syvanex.io.IFactory
	{
		public Factory() {
		}

		public xio.Protocol Create()
		{
			return new CsChooseEquip();
		}
	}
}
}
