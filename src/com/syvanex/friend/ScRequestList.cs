using System;
using com.syvanex.io;
using xio;
using System.Collections.Generic;

using com.syvanex.user;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScRequestList
	/// </summary>
	public class ScRequestList : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917510;

		/// <summary>
		/// Maps an int key to that entry's Property.
		/// </summary>
		public Dictionary<int, Property> requests;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScRequestList()
		{
			requests = new Dictionary<int, Property>();
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScRequestList(Dictionary<int, Property> _requests_)
		{
			requests = _requests_;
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
				foreach(KeyValuePair<int, Property> _vp_ in requests)
				{
					Property _v1_ = _vp_.Value;
					if(! _v1_._validator_())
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
			// Count in compact form, then key/value pairs; the pair order follows dictionary
			// enumeration order.
			_os_.compact_uint32(requests.Count);
			foreach(KeyValuePair<int, Property> _vp_ in requests)
			{
				int _k1_ = _vp_.Key;
				Property _v1_ = _vp_.Value;
				_os_.marshal(_k1_);
				_os_.marshal(_v1_);
			}
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// requests
			{
				int _n0_ = _os_.uncompact_uint32();
				for (; 0 < _n0_; --_n0_)
				{
					int _k1_ = _os_.unmarshal_int();
					Property _v1_ = new Property();
					_v1_.unmarshal(_os_);
					// Add throws ArgumentException on a repeated key, so a duplicate key in the
					// data aborts unmarshalling partway.
					requests.Add(_k1_, _v1_);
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
			if (_o1_ is ScRequestList)
			{
				ScRequestList _o_ = (ScRequestList)_o1_;
				// Dictionary does not override Equals, so this is reference equality, not a
				// content comparison.
				if (!requests.Equals(_o_.requests))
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
			_h_ += requests.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// String Format
		/// </summary>
		public override string ToString()
		{
			var _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(requests).Append(",");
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
				return new ScRequestList();
			}
		}
	}
}
