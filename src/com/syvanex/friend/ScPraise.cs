using System;
using com.syvanex.io;
using xio;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScPraise
	/// </summary>
	public class ScPraise : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917518;

		public int fromid;
		public BasicInfo basicinfo;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScPraise()
		{
			// basicinfo must exist before unmarshal, which fills it in place rather than replacing
			// it.
			basicinfo = new BasicInfo();
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScPraise(int _fromid_, BasicInfo _basicinfo_)
		{
			fromid = _fromid_;
			basicinfo = _basicinfo_;
		}

		/// <summary>
		/// Process current protocol
		/// </summary>
		protected override void process()
		{
			// default processing
			FriendManager.Praise(this);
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
			if(! basicinfo._validator_())
				return false;
			return true;
		}

		/// <summary>
		/// Serialize protocol
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Wire order: fromid as an int, then basicinfo in its own format.
			_os_.marshal(fromid);
			_os_.marshal(basicinfo);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			fromid = _os_.unmarshal_int();
			basicinfo.unmarshal(_os_);
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPraise)
			{
				ScPraise _o_ = (ScPraise)_o1_;
				if (fromid != _o_.fromid) return false;
				// Relies on BasicInfo's own Equals; a null basicinfo from the full constructor
				// would throw here.
				if (!basicinfo.Equals(_o_.basicinfo))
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
			_h_ += fromid;
			_h_ += basicinfo.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// String Format
		/// </summary>
		public override string ToString()
		{
			var _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(fromid).Append(",");
			_sb_.Append(basicinfo).Append(",");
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
				return new ScPraise();
			}
		}
	}
}
