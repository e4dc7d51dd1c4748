/*
 * Records a hit on one target: the target id, a float sd, a hit part code and two positions,
 * serialized through OctetsStream in that field order. The PART_ constants name part codes from 1
 * to 5. hitpart is a plain int, and nothing here limits it to those values. unmarshal fills the
 * two existing Vec3 instances in place.
 */
namespace com.syvanex.gclient
{
using System;
using System.Text;
using com.syvanex.io;


public class TargetHit : com.syvanex.io.Marshal
{
	public int targetid;
	public float sd;
	public int hitpart;
	public Vec3 hitpos;
	public Vec3 targetpos;
	/// <summary>
	/// Head through arm map to 1 through 5; 0, the field default, matches none of them.
	/// </summary>
	public const int PART_HEAD = 1;
	public const int PART_CHEST = 2;
	public const int PART_BELLY = 3;
	public const int PART_LEG = 4;
	public const int PART_ARM = 5;

    public TargetHit()
    {
hitpos = new Vec3();
targetpos = new Vec3();

    }

    public TargetHit(int _targetid_, float _sd_, int _hitpart_, Vec3 _hitpos_, Vec3 _targetpos_)
    {
	targetid = _targetid_;
	sd = _sd_;
	hitpart = _hitpart_;
	hitpos = _hitpos_;
	targetpos = _targetpos_;
    }

    /// <summary>
    /// Only the positions are checked, and Vec3 validation always passes, so this returns true for
    /// any data.
    /// </summary>
    public bool _validator_()
    {
	if (!hitpos._validator_()) return false;
	if (!targetpos._validator_()) return false;

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(targetid);
	_os_.marshal(sd);
	_os_.marshal(hitpart);
	_os_.marshal(hitpos);
	_os_.marshal(targetpos);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
       targetid = _os_.unmarshal_int();
       sd = _os_.unmarshal_float();
       hitpart = _os_.unmarshal_int();
		hitpos.unmarshal(_os_);
		targetpos.unmarshal(_os_);

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is TargetHit)
	{
		TargetHit _o_ = (TargetHit)_o1_;
		if (targetid != _o_.targetid) return false;
		// Floats are compared exactly, so sd values that differ by any amount, however small, make
		// the hits unequal.
		if (sd != _o_.sd) return false;
		if (hitpart != _o_.hitpart) return false;
		if (!hitpos.Equals(_o_.hitpos)) return false;
		if (!targetpos.Equals(_o_.targetpos)) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	_h_ += targetid;
	// sd is cast to int, dropping its fraction, so 2.9 adds 2.
	_h_ += (int)sd;
	_h_ += hitpart;
	_h_ += hitpos.GetHashCode();
	_h_ += targetpos.GetHashCode();
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(targetid).Append(",");
	_sb_.Append(sd).Append(",");
	_sb_.Append(hitpart).Append(",");
	_sb_.Append(hitpos).Append(",");
	_sb_.Append(targetpos).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

}
}// namespace com.syvanex.gclient
