using System;
using com.syvanex.io;
using xio;
using com.syvanex.user;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScFriendStatus
	/// </summary>
	public class ScFriendStatus : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917524;

		/// <summary>
		/// Values carried in status; the message itself never checks that status is one of them.
		/// </summary>
		public const int ONLINE = 0;
		public const int OFFLINE = 1;

		public int roleid;
		public int status;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScFriendStatus()
		{
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScFriendStatus(int _roleid_, int _status_)
		{
			roleid = _roleid_;
			status = _status_;
		}

		/// <summary>
		/// Process current protocol
		/// </summary>
		protected override void process()
		{
			// default processing
			FriendManager.OnFriendStatusChanged(this);
		}

		/// <summary>
		/// Protocol type
		/// </summary>
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Check all values validator.
		/// </summary>
		public bool _validator_() 
		{
			return true;
		}

		/// <summary>
		/// Serialize protocol
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Write order is the wire format: roleid then status, each as an int. unmarshal must
			// read in the same order.
			_os_.marshal(roleid);
			_os_.marshal(status);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			status = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFriendStatus)
			{
				ScFriendStatus _o_ = (ScFriendStatus)_o1_;
				if (roleid != _o_.roleid) return false;
				if (status != _o_.status) return false;
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Hash Code
		/// </summary>
		public override int GetHashCode()
		{
			// Plain sum of the fields, so swapped values collide: (3,1) and (1,3) both hash to 4.
			var _h_ = 0;
			_h_ += roleid;
			_h_ += status;
			return _h_;
		}

		/// <summary>
		/// String Format
		/// </summary>
		public override string ToString()
		{
			var _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(status).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compare
		/// </summary>
		public int CompareTo(ScFriendStatus _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// Subtraction can overflow for ids of opposite sign far apart, flipping the sign of
			// the result.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = status - _o_.status;
			if (0 != _c_) return _c_;
			return _c_;
		}

		/// <summary>
		/// Factory for creating empty protocol
		/// </summary>
		public class Factory : IFactory
		{
			/// <summary>
			/// Create an empty protocol
			/// </summary>
			public Protocol Create()
			{
				return new ScFriendStatus();
			}
		}
	}
}
