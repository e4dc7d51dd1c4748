/*
 * A three-component vector of 16-bit shorts that serializes as x, y, z, compares field by field
 * and sorts lexicographically. It is the position type nested in the shooting and sync structures,
 * and unmarshal overwrites all three components.
 */
namespace com.syvanex.gclient
{
using System;
using System.Text;
using com.syvanex.io;


public class Vec3 : com.syvanex.io.Marshal, System.IComparable<Vec3>
{
	public short x;
	public short y;
	public short z;

    public Vec3()
    {

    }

    public Vec3(short _x_, short _y_, short _z_)
    {
	x = _x_;
	y = _y_;
	z = _z_;
    }

    /// <summary>
    /// Any short values are accepted, so this always returns true.
    /// </summary>
    public bool _validator_()
    {

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(x);
	_os_.marshal(y);
	_os_.marshal(z);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
       x = _os_.unmarshal_short();
       y = _os_.unmarshal_short();
       z = _os_.unmarshal_short();

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is Vec3)
	{
		Vec3 _o_ = (Vec3)_o1_;
		if (x != _o_.x) return false;
		if (y != _o_.y) return false;
		if (z != _o_.z) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	// The hash is the plain sum, so (1, 2, 3) hashes to 6.
	_h_ += x;
	_h_ += y;
	_h_ += z;
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(x).Append(",");
	_sb_.Append(y).Append(",");
	_sb_.Append(z).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

    public int CompareTo(Vec3 _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
	// Shorts are widened to int before subtracting, so the difference cannot overflow: an x of
	// -32768 against 32767 gives -65535.
	_c_ = x - _o_.x;
	if (0 != _c_) return _c_;
	_c_ = y - _o_.y;
	if (0 != _c_) return _c_;
	_c_ = z - _o_.z;
	if (0 != _c_) return _c_;
        return _c_;
    }
}
}// namespace com.syvanex.gclient
