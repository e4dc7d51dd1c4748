/*
 * Holds a Vec4 quat plus position and speed Vec3 values, and serializes, compares and orders them
 * as one unit. Each operation delegates to the three parts in the order quat, pos, speed. That
 * order is the wire layout and also the sort priority in CompareTo. unmarshal decodes into the
 * existing part instances, so each must be non-null first.
 */
namespace com.syvanex.gclient
{
using System;
using System.Text;
using com.syvanex.io;


public class RoleSyncStatus : com.syvanex.io.Marshal, System.IComparable<RoleSyncStatus>
{
	public Vec4 quat;
	public Vec3 pos;
	public Vec3 speed;

    public RoleSyncStatus()
    {
quat = new Vec4();
pos = new Vec3();
speed = new Vec3();

    }

    /// <summary>
    /// Stores the caller's objects by reference, so a later unmarshal on this instance writes into
    /// them.
    /// </summary>
    public RoleSyncStatus(Vec4 _quat_, Vec3 _pos_, Vec3 _speed_)
    {
	quat = _quat_;
	pos = _pos_;
	speed = _speed_;
    }

    public bool _validator_()
    {
	if (!quat._validator_()) return false;
	if (!pos._validator_()) return false;
	if (!speed._validator_()) return false;

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(quat);
	_os_.marshal(pos);
	_os_.marshal(speed);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
		quat.unmarshal(_os_);
		pos.unmarshal(_os_);
		speed.unmarshal(_os_);

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is RoleSyncStatus)
	{
		RoleSyncStatus _o_ = (RoleSyncStatus)_o1_;
		if (!quat.Equals(_o_.quat)) return false;
		if (!pos.Equals(_o_.pos)) return false;
		if (!speed.Equals(_o_.speed)) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	_h_ += quat.GetHashCode();
	_h_ += pos.GetHashCode();
	_h_ += speed.GetHashCode();
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(quat).Append(",");
	_sb_.Append(pos).Append(",");
	_sb_.Append(speed).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

    /// <summary>
    /// Orders lexicographically: quat decides first, pos only breaks ties, then speed. For example,
    /// equal quats with pos x of 1 against 3 return -2 from Vec3.CompareTo.
    /// </summary>
    public int CompareTo(RoleSyncStatus _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
	_c_ = quat.CompareTo(_o_.quat);
	if (0 != _c_) return _c_;
	_c_ = pos.CompareTo(_o_.pos);
	if (0 != _c_) return _c_;
	_c_ = speed.CompareTo(_o_.speed);
	if (0 != _c_) return _c_;
        return _c_;
    }
}
}// namespace com.syvanex.gclient
