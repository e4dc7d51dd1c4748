/*
 * Holds an item as five ints: id, desttime, flags, subcount and duration. marshal writes them in
 * that order and unmarshal reads them back identically, so adding or moving a field means changing
 * both. Equality and hashing use all five. CompareTo orders by id first, then by each later field
 * in turn.
 */
namespace com.syvanex.item
{
using System;
using System.Text;
using com.syvanex.io;


public class Item : com.syvanex.io.Marshal, System.IComparable<Item>
{
	public int id;
	public int desttime;
	public int flags;
	public int subcount;
	public int duration;

    public Item()
    {

    }

    public Item(int _id_, int _desttime_, int _flags_, int _subcount_, int _duration_)
    {
	id = _id_;
	desttime = _desttime_;
	flags = _flags_;
	subcount = _subcount_;
	duration = _duration_;
    }

    /// <summary>
    /// No field is range-checked; every instance counts as valid.
    /// </summary>
    public bool _validator_()
    {

	return true;
    }
    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
	_os_.marshal(id);
	_os_.marshal(desttime);
	_os_.marshal(flags);
	_os_.marshal(subcount);
	_os_.marshal(duration);

	return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
       id = _os_.unmarshal_int();
       desttime = _os_.unmarshal_int();
       flags = _os_.unmarshal_int();
       subcount = _os_.unmarshal_int();
       duration = _os_.unmarshal_int();

	return _os_;
    }

    public override bool Equals(object _o1_)
    {
	if (_o1_ == this) return true;
	if (_o1_ is Item)
	{
		Item _o_ = (Item)_o1_;
		if (id != _o_.id) return false;
		if (desttime != _o_.desttime) return false;
		if (flags != _o_.flags) return false;
		if (subcount != _o_.subcount) return false;
		if (duration != _o_.duration) return false;
		return true;
	}
	return false;
    }

    public override int GetHashCode()
    {
	int _h_ = 0;
	// A plain sum of all five; for id 10, flags 3 and the others 0 the hash is 13.
	_h_ += id;
	_h_ += desttime;
	_h_ += flags;
	_h_ += subcount;
	_h_ += duration;
	return _h_;
    }

    public override string ToString()
    {
	StringBuilder _sb_ = new StringBuilder();
	_sb_.Append("(");
	_sb_.Append(id).Append(",");
	_sb_.Append(desttime).Append(",");
	_sb_.Append(flags).Append(",");
	_sb_.Append(subcount).Append(",");
	_sb_.Append(duration).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
    }

    public int CompareTo(Item _o_)
    {
        if (_o_ == this) return 0;
        int _c_ = 0;
	// Each step returns the raw difference, so id 7 against id 4 yields 3 and the later fields are
	// never examined. Only with equal ids does desttime decide.
	_c_ = id - _o_.id;
	if (0 != _c_) return _c_;
	_c_ = desttime - _o_.desttime;
	if (0 != _c_) return _c_;
	_c_ = flags - _o_.flags;
	if (0 != _c_) return _c_;
	_c_ = subcount - _o_.subcount;
	if (0 != _c_) return _c_;
	_c_ = duration - _o_.duration;
	if (0 != _c_) return _c_;
        // Reached only when all five fields match, returning 0.
        return _c_;
    }
}
}// namespace com.syvanex.item
