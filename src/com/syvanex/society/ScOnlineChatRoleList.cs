/*
 * Society message carrying a list of OnlineChatRoleInfo records for SocietyManager.Response. On
 * the wire it is a compact unsigned count followed by each record in list order. unmarshal reads
 * the count and rebuilds the records in that same order with AddLast.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.society	
{

public class ScOnlineChatRoleList : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310753;

	public System.Collections.Generic.LinkedList<OnlineChatRoleInfo> list;

	public ScOnlineChatRoleList()
	{
		list = new System.Collections.Generic.LinkedList<OnlineChatRoleInfo>();
	}

	public ScOnlineChatRoleList(System.Collections.Generic.LinkedList<OnlineChatRoleInfo> _list_)
	{
		list = _list_;
	}

	protected override void process()
	{
		// protocol handle
		SocietyManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		// Returns false at the first invalid record; an empty list is valid.
		foreach (OnlineChatRoleInfo _v_ in list)
		{
			if (!_v_._validator_()) return false;
		}
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		// The count written here is what unmarshal's loop reads back, so it must stay paired with
		// exactly the records written after it.
		_os_.compact_uint32(list.Count);
		foreach (OnlineChatRoleInfo _v_ in list)
		{
			_os_.marshal(_v_);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		// Appends to whatever the list already holds, so reading into a fresh Factory instance
		// yields exactly the sent records; a count of 0 adds nothing.
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
		{
			OnlineChatRoleInfo _v_ = new OnlineChatRoleInfo();
			_v_.unmarshal(_os_);
			list.AddLast(_v_);
		}
		return _os_;
	}

	public override bool Equals(Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScOnlineChatRoleList)
		{
			ScOnlineChatRoleList _o_ = (ScOnlineChatRoleList)_o1_;
			if (!list.Equals(_o_.list)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += list.GetHashCode();
		return _h_;
	}

	public override System.String ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(list).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory
	{
		public xio.Protocol Create()
		{
			return new ScOnlineChatRoleList();
		}
	}
}
}
