using System;
using com.syvanex.io;
using xio;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScPraiseRet
	/// </summary>
	public class ScPraiseRet : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917521;

		/// <summary>
		/// Only named value for retcode; other values pass through unchecked to the handler.
		/// </summary>
		public const int ERR_PRAISED_TODY = 1;

		public int targetid;
		public int retcode;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScPraiseRet()
		{
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScPraiseRet(int _targetid_, int _retcode_)
		{
			targetid = _targetid_;
			retcode = _retcode_;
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
			// Wire order: targetid then retcode, both ints; unmarshal reads them back in the same
			// sequence.
			_os_.marshal(targetid);
			_os_.marshal(retcode);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			targetid = _os_.unmarshal_int();
			retcode = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPraiseRet)
			{
				ScPraiseRet _o_ = (ScPraiseRet)_o1_;
				if (targetid != _o_.targetid) return false;
				if (retcode != _o_.retcode) return false;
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
			// Plain sum, so (2,1) and (1,2) both give 3 and share a bucket.
			_h_ += targetid;
			_h_ += retcode;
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
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compare
		/// </summary>
		public int CompareTo(ScPraiseRet _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// Difference-based compare; large values of opposite sign can overflow and give the
			// wrong order.
			_c_ = targetid - _o_.targetid;
			if (0 != _c_) return _c_;
			_c_ = retcode - _o_.retcode;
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
				return new ScPraiseRet();
			}
		}
	}
}
