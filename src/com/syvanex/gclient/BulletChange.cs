using System;
using com.syvanex.io;
using xio;

using com.syvanex.gclient;


namespace com.syvanex.gclient
{
	/// <summary>
	/// Generated from protocol BulletChange
	/// </summary>
	public class BulletChange : Protocol
	{
		/// <summary>
		/// Type id used to route incoming data to this class; it must match the sender's id for
		/// this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 1441944;

		/// <summary>
		/// Known bullettype values; bullettype is not checked against them before it reaches the
		/// handler.
		/// </summary>
		public const int MAIN_BULLET_NORMAL = 1;
		public const int MAIN_BULLET_SHOP = 2;
		public const int MINOR_BULLET_NORMAL = 3;
		public const int MINOR_BULLET_SHOP = 4;

		public int roleid;
		public int bullettype;

		//
		// Constructions
		//

		/// <summary>
		/// Default Constructor
		/// </summary>
		public BulletChange()
		{
		}


		/// <summary>
		/// Full Constructor
		/// </summary>
		public BulletChange(int _roleid_, int _bullettype_)
		{
			roleid = _roleid_;
			bullettype = _bullettype_;
		}

		/// <summary>
		/// Process current protocol
		/// </summary>
		protected override void process()
		{
			// Drops the change when no level exists or it is disposed, so the handler never runs
			// against a torn-down scene.
			if(Level.Instance == null || Level.Instance.disposed) return;

			// default processing
			ClientManager.BulletChange(roleid, bullettype);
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
			// Wire order: roleid then bullettype, both ints; unmarshal mirrors it.
			_os_.marshal(roleid);
			_os_.marshal(bullettype);
			return _os_;
		}

		/// <summary>
		/// Deserialize protocol
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			bullettype = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// Check equality
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is BulletChange)
			{
				BulletChange _o_ = (BulletChange)_o1_;
				if (roleid != _o_.roleid) return false;
				if (bullettype != _o_.bullettype) return false;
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
			// Sum hash: role 5 with type 1 and role 4 with type 2 both give 6.
			_h_ += roleid;
			_h_ += bullettype;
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
			_sb_.Append(bullettype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compare
		/// </summary>
		public int CompareTo(BulletChange _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// Subtraction compare; ids of opposite sign far apart can overflow and invert the
			// order.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = bullettype - _o_.bullettype;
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
				return new BulletChange();
			}
		}
	}
}
