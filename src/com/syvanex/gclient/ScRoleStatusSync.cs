/*
 * Carries a server-sent map from int keys to SRoleSync entries, plus a server time, through an
 * OctetsStream in one fixed field order. The nested Factory builds an empty instance and unmarshal
 * fills it. process then refreshes the UDP channel's time and hands the whole message to
 * ClientManager.RoleStatusSync, but only while a level exists and is not disposed. marshal and
 * unmarshal must stay in step, because the stream holds no field names and a reader relies only on
 * order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScRoleStatusSync : Protocol
    {
        public const int PROTOCOL_TYPE = 1441895;
    	
    	/// <summary>
    	/// Starts empty so a Factory-built instance can be filled by unmarshal. The two-argument
    	/// constructor replaces it with the caller's dictionary by reference, so later changes to
    	/// that dictionary show through here.
    	/// </summary>
    	public System.Collections.Generic.Dictionary<int, com.syvanex.gclient.SRoleSync> rolestatuses = new System.Collections.Generic.Dictionary<int, com.syvanex.gclient.SRoleSync>();
    	public long servertime;
    	
        protected override void process() 
        {
        	// Runs on every receipt, before the level check below and independent of it.
        	UdpChannel.instance.RefreshTime();
        	// The null test comes first, so disposed is never read on a missing level. With no
        	// live level, the message is dropped after the time refresh.
        	if (Level.Instance != null && !Level.Instance.disposed)
        	{
        		ClientManager.RoleStatusSync(this);	
        	}
        }

        public ScRoleStatusSync()
        {
        }

        public ScRoleStatusSync(System.Collections.Generic.Dictionary<int, com.syvanex.gclient.SRoleSync> _rolestatuses_, long _servertime_)
        {
            rolestatuses = _rolestatuses_;
            servertime = _servertime_;
        }

        public override int getType() 
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_() 
        {
            // An empty map passes. The first value that fails its own check stops the loop with
            // false.
            foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.gclient.SRoleSync> _pair_ in rolestatuses) {
                if (!_pair_.Value._validator_()) return false;
            }
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
        	// The count goes first as a compact unsigned integer so unmarshal knows how many pairs
        	// follow. For example, two entries write count 2, key, value, key, value, and then
        	// servertime.
        	_os_.compact_uint32(rolestatuses.Count);
            foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.gclient.SRoleSync> _pair_ in rolestatuses) {
                _os_.marshal(_pair_.Key); 
                _os_.marshal(_pair_.Value); 
            }
            _os_.marshal(servertime); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            {
                // Counts down from the written count. A count of zero reads no pairs and goes
                // straight to servertime.
                int _size_ = _os_.uncompact_uint32(); 
                for (; _size_ > 0; --_size_) {
                    int _k_ = _os_.unmarshal_int(); 
                    com.syvanex.gclient.SRoleSync _v_ = new com.syvanex.gclient.SRoleSync(); 
                    _v_.unmarshal(_os_); 
                    // Adds into whatever the dictionary already holds. A key repeated in the
                    // stream makes Dictionary.Add throw ArgumentException.
                    rolestatuses.Add(_k_, _v_);
                }
            }
            servertime = _os_.unmarshal_long(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScRoleStatusSync)
        	{
        		ScRoleStatusSync _o_ = (ScRoleStatusSync)_o1_;
                if(!rolestatuses.Equals(_o_.rolestatuses)) return false;
                if(servertime != _o_.servertime) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	_h_ += rolestatuses.GetHashCode();
        	// In the default unchecked context, the cast keeps only the low 32 bits of servertime.
        	_h_ += (int)servertime;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	_sb_.Append(rolestatuses).Append(",");
        	_sb_.Append(servertime).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

		public class Factory : IFactory
	    {
	        public Factory() 
	        {
	        }

	        public Protocol Create() 
	        {
	            return new ScRoleStatusSync(); 
	        }
	    }
	}
}
