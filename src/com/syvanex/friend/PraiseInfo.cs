/*
 * Records a praise from fromid, with the sender's BasicInfo and an int time, and serializes it
 * through OctetsStream. The nested BasicInfo is written between the two ints. unmarshal decodes
 * into the existing basicinfo instance, so that field has to be non-null before reading.
 */
namespace com.syvanex.friend
{
using System;
using System.Text;
using com.syvanex.io;


public class PraiseInfo : com.syvanex.io.Marshal
{
	public int fromid;
	public com.syvanex.friend.BasicInfo basicinfo;
	public int time;

    public PraiseInfo()
    {
// Created here because unmarshal fills this object in place instead of assigning a new one.
basicinfo = new com.syvanex.friend.BasicInfo();

    }

    public PraiseInfo(int _fromid_, com.syvanex.friend.BasicInfo _basicinfo_, int _time_)
    {
	fromid = _fromid_;
	basicinfo = _basicinfo_;
	time = _time_;
    }

    public bool _validator_()
    {
	// Valid only if the nested BasicInfo passes its own check; the two ints are not tested.
	if (!basicinfo._validator_()) return false;

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(fromid);
	_os_.marshal(basicinfo);
	_os_.marshal(time);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
       fromid = _os_.unmarshal_int();
		basicinfo.unmarshal(_os_);
       time = _os_.unmarshal_int();

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is PraiseInfo)
	{
		PraiseInfo _o_ = (PraiseInfo)_o1_;
		if (fromid != _o_.fromid) return false;
		if (!basicinfo.Equals(_o_.basicinfo)) return false;
		if (time != _o_.time) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	_h_ += fromid;
	// Sum of the three parts; int addition wraps on overflow in the default unchecked context.
	_h_ += basicinfo.GetHashCode();
	_h_ += time;
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(fromid).Append(",");
	_sb_.Append(basicinfo).Append(",");
	_sb_.Append(time).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

}
}// namespace com.syvanex.friend
