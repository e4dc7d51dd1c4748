using System;
using com.syvanex.io;
using xio;

using com.syvanex.user;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScRequest
	/// </summary>
	public class ScRequest : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917522;

		public int targetid;
		public Property info;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScRequest()
		{
			// info is created up front because unmarshal fills the existing object in place.
			info = new Property();
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScRequest(int _targetid_, Property _info_)
		{
			targetid = _targetid_;
			info = _info_;
		}

		/// <summary>
		/// Process current protocol
		/// </summary>
		protected override void process()
		{
			// default processing
			FriendManager.Request(this);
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
			if(! info._validator_())
				return false;
			return true;
		}

		/// <summary>
		/// Serialize protocol
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Wire order: targetid as an int, then the Property in its own format.
			_os_.marshal(targetid);
			_os_.marshal(info);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			targetid = _os_.unmarshal_int();
			info.unmarshal(_os_);
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRequest)
			{
				ScRequest _o_ = (ScRequest)_o1_;
				if (targetid != _o_.targetid) return false;
				if (!info.Equals(_o_.info))
                    return false;
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Hash Code
		/// </summary>
		public override int GetHashCode()
		{
			var _h_ = 0;
			_h_ += targetid;
			// Hash adds info's hash to the id; int addition wraps on overflow rather than
			// throwing.
			_h_ += info.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// String Format
		/// </summary>
		public override string ToString()
		{
			var _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(targetid).Append(",");
			_sb_.Append(info).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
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
				return new ScRequest();
			}
		}
	}
}
