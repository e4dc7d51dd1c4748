/*
 * Describes one shot as an origin position, a direction and a list of TargetDamage entries,
 * serialized through OctetsStream. The list is written as a compact count followed by each entry.
 * unmarshal reads the count and decodes that many entries. The two vectors come first in both
 * directions.
 */
namespace com.syvanex.gclient
{
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;


public class ShootDamage : com.syvanex.io.Marshal
{
	public Vec3 position;
	public Vec3 dir;
	public List<TargetDamage> targets;

    public ShootDamage()
    {
position = new Vec3();
dir = new Vec3();
targets = new List<TargetDamage>();

    }

    public ShootDamage(Vec3 _position_, Vec3 _dir_, List<TargetDamage> _targets_)
    {
	position = _position_;
	dir = _dir_;
	targets = _targets_;
    }

    public bool _validator_()
    {
	if (!position._validator_()) return false;
	if (!dir._validator_()) return false;
		// An empty target list passes; any single failing entry makes the whole shot invalid.
		foreach (TargetDamage _v_ in targets)
			if (!_v_._validator_()) return false;

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(position);
	_os_.marshal(dir);
	// unmarshal relies on this count to know how many TargetDamage records to decode after the two
	// vectors.
	_os_.compact_uint32(targets.Count);
	foreach (TargetDamage _v_ in targets)
		_os_.marshal(_v_);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
		position.unmarshal(_os_);
		dir.unmarshal(_os_);
	// With a count of 0 the loop body never runs. For 2 it builds and decodes two new TargetDamage
	// objects and adds each to targets in stream order.
	for (int n = _os_.uncompact_uint32(); n > 0; --n)
	{
		TargetDamage _v_ = new TargetDamage();
		_v_.unmarshal(_os_);
		targets.Add(_v_);
	}

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is ShootDamage)
	{
		ShootDamage _o_ = (ShootDamage)_o1_;
		if (!position.Equals(_o_.position)) return false;
		if (!dir.Equals(_o_.dir)) return false;
		if (!targets.Equals(_o_.targets)) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	_h_ += position.GetHashCode();
	_h_ += dir.GetHashCode();
	_h_ += targets.GetHashCode();
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(position).Append(",");
	_sb_.Append(dir).Append(",");
	_sb_.Append(targets).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

}
}// namespace com.syvanex.gclient
