/*
 * Records the effect of a hit on one target: its id, float and int damage amounts, the hit part,
 * hit and target positions, and a float sd. marshal writes the eight fields in declaration order,
 * mixing int, float and nested Vec3 encodings. unmarshal must read each with the matching typed
 * call in that same order, or the later fields come out wrong. Equality compares all eight fields.
 */
namespace com.syvanex.gclient
{
using System;
using System.Text;
using com.syvanex.io;


public class TargetDamage : com.syvanex.io.Marshal
{
	public int targetid;
	public float hpdamage;
	public int acdamage;
	public int sapihpdamage;
	public int hitpart;
	public Vec3 hitpos;
	public Vec3 targetpos;
	public float sd;

    /// <summary>
    /// Only the two Vec3 fields need allocation; the numbers default to zero.
    /// </summary>
    public TargetDamage()
    {
hitpos = new Vec3();
targetpos = new Vec3();

    }

    public TargetDamage(int _targetid_, float _hpdamage_, int _acdamage_, int _sapihpdamage_, int _hitpart_, Vec3 _hitpos_, Vec3 _targetpos_, float _sd_)
    {
	targetid = _targetid_;
	hpdamage = _hpdamage_;
	acdamage = _acdamage_;
	sapihpdamage = _sapihpdamage_;
	hitpart = _hitpart_;
	hitpos = _hitpos_;
	targetpos = _targetpos_;
	sd = _sd_;
    }

    /// <summary>
    /// Checks only the two positions; no range check is applied to the damage values or hitpart.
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
	// hpdamage and sd go through the float overload, so their types here must stay in step with
	// unmarshal_float below.
	_os_.marshal(hpdamage);
	_os_.marshal(acdamage);
	_os_.marshal(sapihpdamage);
	_os_.marshal(hitpart);
	_os_.marshal(hitpos);
	_os_.marshal(targetpos);
	_os_.marshal(sd);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
       targetid = _os_.unmarshal_int();
       hpdamage = _os_.unmarshal_float();
       acdamage = _os_.unmarshal_int();
       sapihpdamage = _os_.unmarshal_int();
       hitpart = _os_.unmarshal_int();
		// Nested positions are decoded into the instances the constructor created.
		hitpos.unmarshal(_os_);
		targetpos.unmarshal(_os_);
       sd = _os_.unmarshal_float();

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is TargetDamage)
	{
		TargetDamage _o_ = (TargetDamage)_o1_;
		if (targetid != _o_.targetid) return false;
		if (hpdamage != _o_.hpdamage) return false;
		if (acdamage != _o_.acdamage) return false;
		if (sapihpdamage != _o_.sapihpdamage) return false;
		if (hitpart != _o_.hitpart) return false;
		if (!hitpos.Equals(_o_.hitpos)) return false;
		if (!targetpos.Equals(_o_.targetpos)) return false;
		if (sd != _o_.sd) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	_h_ += targetid;
	// Float fields are truncated toward zero before adding, so an hpdamage of 12.7 contributes 12
	// and -0.5 contributes 0.
	_h_ += (int)hpdamage;
	_h_ += acdamage;
	_h_ += sapihpdamage;
	_h_ += hitpart;
	_h_ += hitpos.GetHashCode();
	_h_ += targetpos.GetHashCode();
	_h_ += (int)sd;
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(targetid).Append(",");
	_sb_.Append(hpdamage).Append(",");
	_sb_.Append(acdamage).Append(",");
	_sb_.Append(sapihpdamage).Append(",");
	_sb_.Append(hitpart).Append(",");
	_sb_.Append(hitpos).Append(",");
	_sb_.Append(targetpos).Append(",");
	_sb_.Append(sd).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

}
}// namespace com.syvanex.gclient
