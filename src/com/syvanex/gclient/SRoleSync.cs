/*
 * Pairs a RoleSyncStatus with a long timestamp for transfer through OctetsStream. The status is
 * written first, then the timestamp, and unmarshal reads them back in that order into the existing
 * state object. Equality and ordering compare state before timestamp.
 */
namespace com.syvanex.gclient
{
using System;
using System.Text;
using com.syvanex.io;


public class SRoleSync : com.syvanex.io.Marshal, System.IComparable<SRoleSync>
{
	public RoleSyncStatus state;
	public long timestamp;

    public SRoleSync()
    {
state = new RoleSyncStatus();

    }

    public SRoleSync(RoleSyncStatus _state_, long _timestamp_)
    {
	state = _state_;
	timestamp = _timestamp_;
    }

    public bool _validator_()
    {
	if (!state._validator_()) return false;

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(state);
	_os_.marshal(timestamp);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
		state.unmarshal(_os_);
       timestamp = _os_.unmarshal_long();

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is SRoleSync)
	{
		SRoleSync _o_ = (SRoleSync)_o1_;
		if (!state.Equals(_o_.state)) return false;
		if (timestamp != _o_.timestamp) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	_h_ += state.GetHashCode();
	// The cast keeps only the low 32 bits in the default unchecked context, so a timestamp of
	// 4294967301 (2^32 + 5) adds 5.
	_h_ += (int)timestamp;
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(state).Append(",");
	_sb_.Append(timestamp).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

    public int CompareTo(SRoleSync _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
	_c_ = state.CompareTo(_o_.state);
	if (0 != _c_) return _c_;
	// long.CompareTo yields -1, 0 or 1, so timestamps decide the order only when the states
	// compare equal.
	_c_ = timestamp.CompareTo(_o_.timestamp);
	if (0 != _c_) return _c_;
        return _c_;
    }
}
}// namespace com.syvanex.gclient
