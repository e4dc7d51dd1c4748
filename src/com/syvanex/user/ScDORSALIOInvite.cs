/*
 * Receives a list of invite entries, each a DORSALIOInviteRoleInfo that serializes itself, and
 * hands the decoded message to UserManager.Response. On the wire the list is a compact count
 * followed by each entry's own encoding, in list order. The nested Factory supplies empty
 * instances for decoding.
 */
namespace com.syvanex.user
{
using System;
using System.Collections.Generic;
using com.syvanex.io;
/// <summary>
/// Invite list of DORSALIOInviteRoleInfo entries, dispatched to UserManager.Response.
/// </summary>
public class ScDORSALIOInvite : global::xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114150;
	
	public System.Collections.Generic.LinkedList< com.syvanex.user.DORSALIOInviteRoleInfo > invitees;
	
	/// <summary>
	/// Creates an empty list so that unmarshal can append entries to it.
	/// </summary>
	public ScDORSALIOInvite()
	{
		invitees = new System.Collections.Generic.LinkedList< com.syvanex.user.DORSALIOInviteRoleInfo >();
	}
	
	public ScDORSALIOInvite(System.Collections.Generic.LinkedList< com.syvanex.user.DORSALIOInviteRoleInfo > _invitees_)
	{
		invitees = _invitees_;
	}

	protected override void process() {
		UserManager.Response(this);
	}
	

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// The message is valid only if every entry passes its own _validator_, so an empty list is
	/// valid.
	/// </summary>
	public bool _validator_()
	{
		foreach (com.syvanex.user.DORSALIOInviteRoleInfo _v_ in invitees)
		    if (!_v_._validator_()) return false;
		return true;
	}
	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// Writing the count first lets the reader loop exactly that many times.
		_os_.compact_uint32(invitees.Count);
		foreach (com.syvanex.user.DORSALIOInviteRoleInfo _v_ in invitees)
		{
		    _os_.marshal(_v_);
		}
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		// Each pass creates a fresh entry, lets it read its own fields from the stream, then
		// appends it. Entries already in the list are kept, so decode into a new instance; a count
		// of 3 appends three entries.
		for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
		{
		    com.syvanex.user.DORSALIOInviteRoleInfo _v_ = new com.syvanex.user.DORSALIOInviteRoleInfo();
		    _v_.unmarshal(_os_);
		    invitees.AddLast( _v_ );
		}
		return _os_;
	}
    
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		com.syvanex.user.ScDORSALIOInvite _o_ = _o1_ as com.syvanex.user.ScDORSALIOInvite;
		if (_o_ == null) return false;
		if (!invitees.Equals(_o_.invitees)) return false;
		return true;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += invitees.GetHashCode();
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(invitees).Append(",");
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
            return new com.syvanex.user.ScDORSALIOInvite();
		}
	}
}
}
