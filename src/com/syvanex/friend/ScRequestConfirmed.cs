using System;
using com.syvanex.io;
using xio;

using com.syvanex.user;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScRequestConfirmed
	/// </summary>
	public class ScRequestConfirmed : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917507;

		public int targetid;
		public Property info;
		public int onlinestatus;
		public FightInfo fightinfo;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScRequestConfirmed()
		{
			// Both nested objects must exist before unmarshal, which fills them in place.
			info = new Property();
			fightinfo = new FightInfo();
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScRequestConfirmed(int _targetid_, Property _info_, int _onlinestatus_, FightInfo _fightinfo_)
		{
			targetid = _targetid_;
			info = _info_;
			onlinestatus = _onlinestatus_;
			fightinfo = _fightinfo_;
		}

		/// <summary>
		/// Process current protocol
		/// </summary>
		protected override void process()
		{
			// default processing
			FriendManager.Response(this);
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
			if(! fightinfo._validator_())
				return false;
			return true;
		}

		/// <summary>
		/// Serialize protocol
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Wire order is fixed: targetid, info, onlinestatus, fightinfo. Reordering here or in
			// unmarshal desynchronises every later field.
			_os_.marshal(targetid);
			_os_.marshal(info);
			_os_.marshal(onlinestatus);
			_os_.marshal(fightinfo);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			targetid = _os_.unmarshal_int();
			info.unmarshal(_os_);
			// onlinestatus sits between the two nested objects, so info must be read in full
			// before this int.
			onlinestatus = _os_.unmarshal_int();
			fightinfo.unmarshal(_os_);
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRequestConfirmed)
			{
				ScRequestConfirmed _o_ = (ScRequestConfirmed)_o1_;
				if (targetid != _o_.targetid) return false;
				if (!info.Equals(_o_.info))
                    return false;
				if (onlinestatus != _o_.onlinestatus) return false;
				if (!fightinfo.Equals(_o_.fightinfo))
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
			// Sum of two ints and two nested hashes; it wraps on overflow and does not depend on
			// field order.
			var _h_ = 0;
			_h_ += targetid;
			_h_ += info.GetHashCode();
			_h_ += onlinestatus;
			_h_ += fightinfo.GetHashCode();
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
			_sb_.Append(onlinestatus).Append(",");
			_sb_.Append(fightinfo).Append(",");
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
				return new ScRequestConfirmed();
			}
		}
	}
}
