using System;
using com.syvanex.io;
using xio;
using System.Collections.Generic;


namespace com.syvanex.friend
{
	/// <summary>
	/// Generated from protocol ScSyncPraiseList
	/// </summary>
	public class ScSyncPraiseList : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 917519;

		public LinkedList<PraiseInfo> priases;
		public int prasedcount;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ScSyncPraiseList()
		{
			// Created empty so unmarshal can append; appending twice keeps the old entries.
			priases = new LinkedList<PraiseInfo>();
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public ScSyncPraiseList(LinkedList<PraiseInfo> _priases_, int _prasedcount_)
		{
			priases = _priases_;
			prasedcount = _prasedcount_;
		}

		/// <summary>
		/// Process current protocol
		/// </summary>
		protected override void process()
		{
			// default processing
			FriendManager.SynPraiseList(this);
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
				foreach(PraiseInfo _v0_ in priases)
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
			// Compact count, each entry, then prasedcount last; the count must be read before the
			// trailing int can be found.
			_os_.compact_uint32(priases.Count);
			foreach(PraiseInfo _v0_ in priases)
				_os_.marshal(_v0_);
			_os_.marshal(prasedcount);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// priases
			{
				int _n0_ = _os_.uncompact_uint32();
				// A zero count skips straight to prasedcount.
				for (; 0 < _n0_; --_n0_)
				{
					PraiseInfo _v0_ = new PraiseInfo();
					_v0_.unmarshal(_os_);
					priases.AddLast(_v0_);
				}
			}
			prasedcount = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncPraiseList)
			{
				ScSyncPraiseList _o_ = (ScSyncPraiseList)_o1_;
				// LinkedList Equals is reference equality, so two lists with the same entries
				// still differ.
				if (!priases.Equals(_o_.priases))
                    return false;
				if (prasedcount != _o_.prasedcount) return false;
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
			_h_ += priases.GetHashCode();
			_h_ += prasedcount;
			return _h_;
		}

		/// <summary>
		/// String Format
		/// </summary>
		public override string ToString()
		{
			var _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(priases).Append(",");
			_sb_.Append(prasedcount).Append(",");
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
				return new ScSyncPraiseList();
			}
		}
	}
}
