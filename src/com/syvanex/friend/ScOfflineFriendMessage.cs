using System;
using com.syvanex.io;
using xio;
using System.Collections.Generic;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScOfflineFriendMessage
	/// </summary>
	public class ScOfflineFriendMessage : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917527;

		public LinkedList<FriendMessage> messages;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScOfflineFriendMessage()
		{
			// Created here so unmarshal can append without a null check; the full constructor
			// keeps the caller's list instead.
			messages = new LinkedList<FriendMessage>();
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScOfflineFriendMessage(LinkedList<FriendMessage> _messages_)
		{
			messages = _messages_;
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
			{
				foreach(FriendMessage _v0_ in messages)
				{
					if(! _v0_._validator_())
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Serialize protocol
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Count goes first in compact form, then each message in list order; unmarshal relies
			// on the count to know how many follow.
			_os_.compact_uint32(messages.Count);
			foreach(FriendMessage _v0_ in messages)
				_os_.marshal(_v0_);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// messages
			{
				int _n0_ = _os_.uncompact_uint32();
				// A zero count reads nothing and leaves the list as it was. Items are appended, so
				// unmarshalling twice into one instance keeps the earlier entries.
				for (; 0 < _n0_; --_n0_)
				{
					FriendMessage _v0_ = new FriendMessage();
					_v0_.unmarshal(_os_);
					messages.AddLast(_v0_);
				}
			}
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScOfflineFriendMessage)
			{
				ScOfflineFriendMessage _o_ = (ScOfflineFriendMessage)_o1_;
				// LinkedList does not override Equals, so this compares list references, not
				// contents.
				if (!messages.Equals(_o_.messages))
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
			_h_ += messages.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// String Format
		/// </summary>
		public override string ToString()
		{
			var _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(messages).Append(",");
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
				return new ScOfflineFriendMessage();
			}
		}
	}
}
