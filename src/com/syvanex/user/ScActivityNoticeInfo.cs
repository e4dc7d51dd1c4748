/*
 * Carries a list of int notice ids and forwards the decoded message to NoticeManager.Response. On
 * the wire the list is a compact count followed by each id as an int, in list order. unmarshal
 * rebuilds the list in that same order.
 */
namespace com.syvanex.user
{
using System;
using System.Collections.Generic;
using com.syvanex.io;
public class ScActivityNoticeInfo : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114152;
	
	public System.Collections.Generic.LinkedList< System.Int32 > noticeids;
	
	/// <summary>
	/// Starts with an empty list so that unmarshal has something to append to.
	/// </summary>
	public ScActivityNoticeInfo()
	{
		noticeids = new System.Collections.Generic.LinkedList< System.Int32 >();
	}
	
	/// <summary>
	/// Keeps the caller's list object, so later changes to that list show up in this message.
	/// </summary>
	public ScActivityNoticeInfo(System.Collections.Generic.LinkedList< System.Int32 > _noticeids_)
	{
		noticeids = _noticeids_;
	}

	protected override void process() {
		NoticeManager.Response(this);
	}
	

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}
	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// The count goes first so the reader knows how many ids follow; an empty list writes only
		// a zero count.
		_os_.compact_uint32(noticeids.Count);
		foreach (System.Int32 _v_ in noticeids)
		{
		    _os_.marshal(_v_);
		}
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		// Counts down from the decoded count and appends to whatever the list already holds, so
		// decoding expects a fresh instance such as one from Factory.Create. A count of 2 followed
		// by ids 10 and 20 yields [10, 20].
		for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
		{
		    System.Int32 _v_;
		    _v_ = _os_.unmarshal_int();
		    noticeids.AddLast( _v_ );
		}
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScActivityNoticeInfo _o_ = _o1_ as com.syvanex.user.ScActivityNoticeInfo;
		if (_o_ == null) return false;
		if (!noticeids.Equals(_o_.noticeids)) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += noticeids.GetHashCode();
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(noticeids).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : global::com.syvanex.io.IFactory
	{
		public Factory()
		{
		}
		public global::xio.Protocol Create()
		{
            return new com.syvanex.user.ScActivityNoticeInfo();
		}
	}
}
}
