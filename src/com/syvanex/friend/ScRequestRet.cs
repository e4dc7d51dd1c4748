using System;
using com.syvanex.io;
using xio;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScRequestRet
	/// </summary>
	public class ScRequestRet : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917526;

		/// <summary>
		/// Result codes for errcode; ERR_SUCCESS is 0, the default when the message is built
		/// without a value.
		/// </summary>
		public const int ERR_SUCCESS = 0;
		public const int ERR_NOSUCH_USER = 1;
		public const int ERR_ALREADY_FRIEND = 2;
		public const int ERR_ALREADY_ASKED = 4;
		public const int ERR_BLACKLIST = 3;
		public const int ERR_FULL = 5;

		public int errcode;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScRequestRet()
		{
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScRequestRet(int _errcode_)
		{
			errcode = _errcode_;
		}

		/// <summary>
		/// Process current protocol
		/// </summary>
		protected override void process()
		{
			// default processing
			FriendManager.Process(this);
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
			// Only field on the wire: a single int.
			_os_.marshal(errcode);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			errcode = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRequestRet)
			{
				ScRequestRet _o_ = (ScRequestRet)_o1_;
				if (errcode != _o_.errcode) return false;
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
			_h_ += errcode;
			return _h_;
		}

		/// <summary>
		/// String Format
		/// </summary>
		public override string ToString()
		{
			var _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(errcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compare
		/// </summary>
		public int CompareTo(ScRequestRet _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// Difference of codes orders results; with the small codes listed it cannot overflow.
			_c_ = errcode - _o_.errcode;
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
				return new ScRequestRet();
			}
		}
	}
}
