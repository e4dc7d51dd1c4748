/*
 * Message classes for a society feature, all built on one pattern. Each class carries public
 * fields, writes them to an OctetsStream in declaration order in marshal, and reads them back in
 * that order in unmarshal, with a nested Factory supplying a blank instance to fill. ChangeNotice
 * is the only class here whose process does anything, passing itself to SocietyManager.Response;
 * the other classes have empty process bodies. String fields travel as UTF-16 and start as
 * string.Empty in the default constructor.
 */
using System;
using System.Text;
using com.syvanex ;
using com.syvanex.io ;
using UnityEngine ;

namespace com.syvanex.society
{
// This file is generated

public class CsAdminAsign : xio.Protocol
{
	/// <summary>
	/// getType returns this value, and the values differ across the classes in this file.
	/// </summary>
	public const int PROTOCOL_TYPE = 1310729;

	// members
	public int id;
	public int admintype;

	// constructors
	public CsAdminAsign() 
	{}

	public CsAdminAsign( int _id_, int _admintype_ )
	{
		id = _id_;
		admintype = _admintype_;
	}

	/// <summary>
	/// Empty, so processing a received instance of this class triggers nothing here.
	/// </summary>
	protected override void process()
	{
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// id is written before admintype and must be read back in that order.
		_os_.marshal( id); 
		_os_.marshal( admintype); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		id= _os_.unmarshal_int(); 
		admintype= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is CsAdminAsign) {
			CsAdminAsign _o_ = (CsAdminAsign)_o1_;
			if (id != _o_.id) return false;
			if (admintype != _o_.admintype) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// The hash is the sum of the fields, for example id 10 and admintype 2 give 12.
	/// </summary>
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += id; 
		_h_ += admintype; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append(admintype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( CsAdminAsign _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// Orders by id, then by admintype: (4,1) against (4,3) gives -2, so this instance sorts
		// first.
		_c_ = id - _o_.id;
		if ( _c_ != 0) return _c_;
		_c_ = admintype - _o_.admintype;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new CsAdminAsign(); }	
	}
}

public class CsAlowJoin : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310736;

	// members
	public int id;

	// constructors
	public CsAlowJoin() 
	{}

	public CsAlowJoin( int _id_ )
	{
		id = _id_;
	}

	protected override void process()
	{
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// The body is a single int, and unmarshal reads exactly one int back.
		_os_.marshal( id); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		id= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is CsAlowJoin) {
			CsAlowJoin _o_ = (CsAlowJoin)_o1_;
			if (id != _o_.id) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += id; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( CsAlowJoin _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// Uses the difference of the ids: id 9 against 5 gives 4.
		_c_ = id - _o_.id;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new CsAlowJoin(); }	
	}
}

public class CsChangeIcon : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310759;
	/// <summary>
	/// TYPE_GOLD and TYPE_GEM are declared beside moneytype, but nothing in this class checks
	/// moneytype against them. Any int passes through marshal and _validator_.
	/// </summary>
	public const int TYPE_GOLD = 0;
	public const int TYPE_GEM = 1;

	// members
	public int icon;
	public int flag;
	public int moneytype;

	// constructors
	public CsChangeIcon() 
	{}

	public CsChangeIcon( int _icon_, int _flag_, int _moneytype_ )
	{
		icon = _icon_;
		flag = _flag_;
		moneytype = _moneytype_;
	}

	protected override void process()
	{
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// Writes three ints in the order icon, flag, moneytype, which unmarshal mirrors.
		_os_.marshal( icon); 
		_os_.marshal( flag); 
		_os_.marshal( moneytype); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		icon= _os_.unmarshal_int(); 
		flag= _os_.unmarshal_int(); 
		moneytype= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is CsChangeIcon) {
			CsChangeIcon _o_ = (CsChangeIcon)_o1_;
			if (icon != _o_.icon) return false;
			if (flag != _o_.flag) return false;
			if (moneytype != _o_.moneytype) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += icon; 
		_h_ += flag; 
		_h_ += moneytype; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(icon).Append(",");
		_sb_.Append(flag).Append(",");
		_sb_.Append(moneytype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( CsChangeIcon _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// Compares icon first, then flag, then moneytype: (2,0,1) against (2,0,0) gives 1.
		_c_ = icon - _o_.icon;
		if ( _c_ != 0) return _c_;
		_c_ = flag - _o_.flag;
		if ( _c_ != 0) return _c_;
		_c_ = moneytype - _o_.moneytype;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new CsChangeIcon(); }	
	}
}

public class ChangeNotice : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310734;

	// members
	public string info;

	// constructors
	public ChangeNotice() 
	{
		// Starts empty rather than null, so Equals, GetHashCode and ToString can call members on
		// info right after construction.
		info = string.Empty;
	}

	public ChangeNotice( string _info_ )
	{
		// A null passed here makes Equals, GetHashCode and ToString throw when they use info.
		info = _info_;
	}

	protected override void process()
	{
		// Passes the whole notice to SocietyManager.Response once unmarshal has filled info.
		SocietyManager.Response( this ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// Encodes the string as UTF-16. unmarshal_String is given the same encoding name so the
		// text decodes the same way.
		_os_.marshal( info, "utf-16"); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		info= _os_.unmarshal_String("utf-16"); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ChangeNotice) {
			ChangeNotice _o_ = (ChangeNotice)_o1_;
			if (!info.Equals( _o_.info)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += info.GetHashCode(); 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Shows only the length with a T prefix, never the text: info "hello" gives (T5,).
		_sb_.Append("T").Append(info.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new ChangeNotice(); }	
	}
}

public class CsCreate : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310721;
	public const int TYPE_GOLD = 0;
	public const int TYPE_GEM = 1;

	// members
	public string name;
	public int icon;
	public int flag;
	public int moneytype;

	// constructors
	public CsCreate() 
	{
		// Starts empty for the same reason as in ChangeNotice: the other methods call members on
		// name.
		name = string.Empty;
	}

	public CsCreate( string _name_, int _icon_, int _flag_, int _moneytype_ )
	{
		name = _name_;
		icon = _icon_;
		flag = _flag_;
		moneytype = _moneytype_;
	}

	protected override void process()
	{
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// name goes first on the wire, followed by the three ints; unmarshal reads in the same
		// order.
		_os_.marshal( name, "utf-16"); 
		_os_.marshal( icon); 
		_os_.marshal( flag); 
		_os_.marshal( moneytype); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		name= _os_.unmarshal_String("utf-16"); 
		icon= _os_.unmarshal_int(); 
		flag= _os_.unmarshal_int(); 
		moneytype= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is CsCreate) {
			CsCreate _o_ = (CsCreate)_o1_;
			if (!name.Equals( _o_.name)) return false;
			if (icon != _o_.icon) return false;
			if (flag != _o_.flag) return false;
			if (moneytype != _o_.moneytype) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += name.GetHashCode(); 
		_h_ += icon; 
		_h_ += flag; 
		_h_ += moneytype; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// name appears only as its length. For example, a four-letter name with icon 3, flag 1 and
		// moneytype 1 gives (T4,3,1,1,).
		_sb_.Append("T").Append(name.Length).Append(",");
		_sb_.Append(icon).Append(",");
		_sb_.Append(flag).Append(",");
		_sb_.Append(moneytype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new CsCreate(); }	
	}
}

public class CsEnlargeCapacity : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1310756;

	// constructors
	public CsEnlargeCapacity() 
	{}

	protected override void process()
	{
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	/// <summary>
	/// There are no fields, so the body is empty and neither method touches the stream.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is CsEnlargeCapacity) {
			// With no fields, any two instances of this class are equal.
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		// Returns the constant 0, which is consistent with every instance being equal.
		int _h_ = 0;
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( CsEnlargeCapacity _o_ ) 
	{
		if ( _o_ == this) return 0;
		// Returns 0 for every pair, since there is no field to order by.
		int _c_ = 0;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new CsEnlargeCapacity(); }	
	}
}



}
