/*
 * Describes one shot as a position, a direction and a list of TargetHit entries, and serializes it
 * through OctetsStream. Both vectors are written first, then a compact count and each entry in
 * list order. unmarshal follows the same sequence, decoding the vectors in place and creating a
 * TargetHit for each counted entry.
 */
namespace com.syvanex.gclient
{
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;


public class ShootHit : com.syvanex.io.Marshal
{
	public Vec3 position;
	public Vec3 dir;
	public List<TargetHit> targets;

    public ShootHit()
    {
position = new Vec3();
dir = new Vec3();
targets = new List<TargetHit>();

    }

    /// <summary>
    /// Keeps the given list and vectors by reference rather than copying them.
    /// </summary>
    public ShootHit(Vec3 _position_, Vec3 _dir_, List<TargetHit> _targets_)
    {
	position = _position_;
	dir = _dir_;
	targets = _targets_;
    }

    public bool _validator_()
    {
	if (!position._validator_()) return false;
	if (!dir._validator_()) return false;
		// Passes for an empty list and stops at the first TargetHit whose positions fail their
		// check.
		foreach (TargetHit _v_ in targets)
			if (!_v_._validator_()) return false;

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(position);
	_os_.marshal(dir);
	_os_.compact_uint32(targets.Count);
	foreach (TargetHit _v_ in targets)
		_os_.marshal(_v_);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
		position.unmarshal(_os_);
		dir.unmarshal(_os_);
	// Reads the count once, then counts down; a count of 3 yields three new TargetHit objects
	// appended in stream order.
	for (int n = _os_.uncompact_uint32(); n > 0; --n)
	{
		TargetHit _v_ = new TargetHit();
		_v_.unmarshal(_os_);
		targets.Add(_v_);
	}

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is ShootHit)
	{
		ShootHit _o_ = (ShootHit)_o1_;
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
