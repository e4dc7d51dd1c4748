/*
 * Defines a set of network messages, each derived from xio.Protocol, that carry role ids,
 * positions, shots, login data and status. Each message reports its fixed type id through getType.
 * It writes its fields into an OctetsStream in a fixed order with marshal and reads them back in
 * the same order with unmarshal. The nested Factory classes create blank instances that unmarshal
 * then fills in place, so default constructors must pre-create any nested objects. Most process
 * bodies are empty; KeepAlive sends another KeepAlive, while RoleQuit and ScAction pass their
 * fields to ClientManager.
 */
namespace com.syvanex.gclient { 
public class CsJump :xio.Protocol
{
	/// <summary>
	/// getType returns this value to tell this message apart from the others here, so each class
	/// keeps its own distinct PROTOCOL_TYPE.
	/// </summary>
	public const int PROTOCOL_TYPE = 1441948;

	public int roleid;
	public Vec3 pos;
	public Vec3 speed;

	public CsJump()
	{
		// pos and speed are created here because unmarshal reads into these existing objects
		// rather than assigning new ones; a Factory-made instance without them would fail on its
		// first unmarshal.
		pos=new Vec3();
		speed=new Vec3();
	}

	public CsJump(int _roleid_,Vec3 _pos_,Vec3 _speed_)
	{
		roleid=_roleid_;
		pos=_pos_;
		speed=_speed_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Returns false as soon as either vector reports invalid; roleid is not checked, so any int
	/// passes.
	/// </summary>
	public bool _validator_()
	{
		if (!pos._validator_()) return false;
		if (!speed._validator_()) return false;
		return true;
	}

	/// <summary>
	/// Writes roleid, then pos, then speed. Unmarshal must read them in this same order, or every
	/// later field would be taken from the wrong bytes.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(pos);
		_os_.marshal(speed);
		return _os_;
	}

	/// <summary>
	/// Fills pos and speed in place, which depends on the default constructor having created them
	/// first.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		pos.unmarshal(_os_);
		speed.unmarshal(_os_);
		return _os_;
	}

	/// <summary>
	/// Two messages are equal only when roleid matches and both vectors compare equal; null or an
	/// object of another type fails the is test and gives false.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsJump)
		{
			CsJump _o_ = (CsJump)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (!speed.Equals(_o_.speed)) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the field hashes, so equal messages get equal hashes provided the vectors' own
	/// GetHashCode agrees with their Equals.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += speed.GetHashCode();
		return _h_;
	}

	/// <summary>
	/// Builds a comma-separated list in parentheses with a comma after every field, including the
	/// last: roleid 7 gives "(7," followed by the two vectors' own text, each with its comma, and
	/// then ")".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(speed).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by roleid first, then pos, then speed, and returns the first nonzero result; for
	/// roleids 4 and 9 it returns -5 without looking at the vectors.
	/// </summary>
	public int CompareTo(CsJump _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = pos.CompareTo(_o_.pos);
		if (0 != _c_) return _c_;
		_c_ = speed.CompareTo(_o_.speed);
		if (0 != _c_) return _c_;
		return _c_;
	}

	/// <summary>
	/// Gives the receiving side a blank CsJump to fill through unmarshal; the Factory classes
	/// further down follow the same pattern for their own types.
	/// </summary>
	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsJump();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Carries a token of raw bytes, a username string and a roleid.
/// </summary>
public class CsLogin :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441893;

	public com.syvanex.io.Octets token;
	public string username;
	public int roleid;

	public CsLogin()
	{
		token=new com.syvanex.io.Octets();
		// username starts as an empty string, so ToString, Equals and GetHashCode on a blank
		// instance work on a real string of length 0.
		username="";
	}

	public CsLogin(com.syvanex.io.Octets _token_,string _username_,int _roleid_)
	{
		token=_token_;
		username=_username_;
		roleid=_roleid_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// The username is written under the "utf-16" encoding name, and unmarshal reads it with the
	/// same name; changing only one side would garble the text.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(token);
		_os_.marshal(username,"utf-16");
		_os_.marshal(roleid);
		return _os_;
	}

	/// <summary>
	/// Unlike pos in the other messages, token and username are replaced with new values from the
	/// stream, so their constructor defaults are not needed for reading.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		token=_os_.unmarshal_Octets();
		username=_os_.unmarshal_String("utf-16");
		roleid=_os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsLogin)
		{
			CsLogin _o_ = (CsLogin)_o1_;
			if (!token.Equals(_o_.token)) return false;
			if (!username.Equals(_o_.username)) return false;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += token.GetHashCode();
		_h_ += username.GetHashCode();
		_h_ += roleid;
		return _h_;
	}

	/// <summary>
	/// Shows only sizes, not contents: "B" plus token.size() and "T" plus the username's character
	/// count. For example, token size 16, username "abc" and roleid 42 give "(B16,T3,42,)".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append("B").Append(token.size()).Append(",");
		_sb_.Append("T").Append(username.Length).Append(",");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsLogin();
		}
	}
}
}

namespace com.syvanex.gclient { 
public class CsMultiShoot :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441899;

	public int roleid;
	public System.Collections.Generic.List<ShootHit> shoots;

	public CsMultiShoot()
	{
		// The list is created empty so that unmarshal can add decoded entries to it.
		shoots=new System.Collections.Generic.List<ShootHit>();
	}

	public CsMultiShoot(int _roleid_,System.Collections.Generic.List<ShootHit> _shoots_)
	{
		roleid=_roleid_;
		shoots=_shoots_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Checks each ShootHit in list order and stops at the first invalid one; an empty list counts
	/// as valid.
	/// </summary>
	public bool _validator_()
	{
		foreach (ShootHit _v_ in shoots)
		{
			if (!_v_._validator_()) return false;
		}
		return true;
	}

	/// <summary>
	/// Writes roleid, then the entry count in compact form, then each ShootHit in list order. The
	/// count tells unmarshal how many entries follow, so three shots give a count of 3 followed by
	/// three encoded entries.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.compact_uint32(shoots.Count);
		foreach (ShootHit _v_ in shoots)
		{
			_os_.marshal(_v_);
		}
		return _os_;
	}

	/// <summary>
	/// Reads the count and then decodes that many ShootHit values, adding each to shoots. A count
	/// of 0 skips the loop, and decoded entries are appended after whatever the list already holds.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
		{
			// Each entry gets its own new ShootHit, because the shared list keeps a reference to
			// every decoded object.
			ShootHit _v_ = new ShootHit();
			_v_.unmarshal(_os_);
			shoots.Add(_v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsMultiShoot)
		{
			CsMultiShoot _o_ = (CsMultiShoot)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!shoots.Equals(_o_.shoots)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += shoots.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(shoots).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsMultiShoot();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Carries roleid and dropid together with a position.
/// </summary>
public class CsPickupGun :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441947;

	public int roleid;
	public int dropid;
	public Vec3 pos;

	public CsPickupGun()
	{
		// Only pos needs creating, since unmarshal fills it in place; the two ints start at 0.
		pos=new Vec3();
	}

	public CsPickupGun(int _roleid_,int _dropid_,Vec3 _pos_)
	{
		roleid=_roleid_;
		dropid=_dropid_;
		pos=_pos_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		if (!pos._validator_()) return false;
		return true;
	}

	/// <summary>
	/// The wire order is roleid, dropid, pos, and unmarshal mirrors it exactly.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(dropid);
		_os_.marshal(pos);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		dropid=_os_.unmarshal_int();
		pos.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsPickupGun)
		{
			CsPickupGun _o_ = (CsPickupGun)_o1_;
			if (roleid != _o_.roleid) return false;
			if (dropid != _o_.dropid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += dropid;
		_h_ += pos.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(dropid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares roleid, then dropid, then pos. With equal roleids and dropids of 10 and 3, it
	/// returns 7.
	/// </summary>
	public int CompareTo(CsPickupGun _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = dropid - _o_.dropid;
		if (0 != _c_) return _c_;
		_c_ = pos.CompareTo(_o_.pos);
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsPickupGun();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Holds only two ints, so no constructor work is needed before unmarshal.
/// </summary>
public class CsPickupItem :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441932;

	public int roleid;
	public int dropid;

	public CsPickupItem()
	{
	}

	public CsPickupItem(int _roleid_,int _dropid_)
	{
		roleid=_roleid_;
		dropid=_dropid_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(dropid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		dropid=_os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsPickupItem)
		{
			CsPickupItem _o_ = (CsPickupItem)_o1_;
			if (roleid != _o_.roleid) return false;
			if (dropid != _o_.dropid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds the two ids, so roleid 5 with dropid 7 and roleid 7 with dropid 5 both hash to 12;
	/// Equals still tells those two apart.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += dropid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(dropid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by roleid and then dropid; roleids 2 and 2 with dropids 1 and 4 give -3.
	/// </summary>
	public int CompareTo(CsPickupItem _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = dropid - _o_.dropid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsPickupItem();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Has no fields: marshal and unmarshal leave the stream untouched, so only its type id tells it
/// apart.
/// </summary>
public class CsRelive :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441923;


	public CsRelive()
	{
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		return _os_;
	}

	/// <summary>
	/// Every CsRelive instance equals every other, which agrees with GetHashCode returning 0 and
	/// CompareTo returning 0 for any pair.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsRelive)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsRelive _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsRelive();
		}
	}
}
}

namespace com.syvanex.gclient { 
public class CsRoleStatusReport :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441896;

	public const int URGET = 1;

	public int roleid;
	public RoleSyncStatus status;
	public byte flags;

	public CsRoleStatusReport()
	{
		// status is created here because unmarshal reads into it in place.
		status=new RoleSyncStatus();
	}

	public CsRoleStatusReport(int _roleid_,RoleSyncStatus _status_,byte _flags_)
	{
		roleid=_roleid_;
		status=_status_;
		flags=_flags_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		if (!status._validator_()) return false;
		return true;
	}

	/// <summary>
	/// Writes roleid, status and then the single flags byte. Unmarshal reads flags back with
	/// unmarshal_byte, so the field has to stay a byte on both sides.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(status);
		_os_.marshal(flags);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		status.unmarshal(_os_);
		flags=_os_.unmarshal_byte();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsRoleStatusReport)
		{
			CsRoleStatusReport _o_ = (CsRoleStatusReport)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!status.Equals(_o_.status)) return false;
			if (flags != _o_.flags) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// flags adds its numeric value, from 0 to 255, to the sum.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += status.GetHashCode();
		_h_ += flags;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(status).Append(",");
		_sb_.Append(flags).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Both flags values are promoted to int before subtracting, so bytes 200 and 3 compare as 197.
	/// </summary>
	public int CompareTo(CsRoleStatusReport _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = status.CompareTo(_o_.status);
		if (0 != _c_) return _c_;
		_c_ = flags - _o_.flags;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsRoleStatusReport();
		}
	}
}
}

namespace com.syvanex.gclient { 
public class CsShoot :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441897;

	public int roleid;
	public ShootHit shoot;

	/// <summary>
	/// shoot is created up front because unmarshal fills the existing ShootHit.
	/// </summary>
	public CsShoot()
	{
		shoot=new ShootHit();
	}

	public CsShoot(int _roleid_,ShootHit _shoot_)
	{
		roleid=_roleid_;
		shoot=_shoot_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Valid exactly when the single ShootHit is valid; roleid is not checked.
	/// </summary>
	public bool _validator_()
	{
		if (!shoot._validator_()) return false;
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(shoot);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		shoot.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsShoot)
		{
			CsShoot _o_ = (CsShoot)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!shoot.Equals(_o_.shoot)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += shoot.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(shoot).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsShoot();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Carries one int, bornidx, and nothing else.
/// </summary>
public class CsTick :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441959;

	public int bornidx;

	public CsTick()
	{
	}

	public CsTick(int _bornidx_)
	{
		bornidx=_bornidx_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// The body is bornidx alone, written and read as one int.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(bornidx);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		bornidx=_os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsTick)
		{
			CsTick _o_ = (CsTick)_o1_;
			if (bornidx != _o_.bornidx) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += bornidx;
		return _h_;
	}

	/// <summary>
	/// With bornidx 3 this returns "(3,)".
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(bornidx).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsTick _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = bornidx - _o_.bornidx;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsTick();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Has no fields. Its process method is the only one in this group that sends a message.
/// </summary>
public class KeepAlive :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441911;


	public KeepAlive()
	{
	}

	/// <summary>
	/// Sends a new, empty KeepAlive through the shared RoomServer.Instance each time process runs.
	/// Because the message has no fields, the reply has the same content as the message that
	/// triggered it.
	/// </summary>
	protected override void process()
	{
		RoomServer.Instance.Send(new KeepAlive());
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// With no fields, nothing is written here and nothing is read in unmarshal.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is KeepAlive)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A constant 0 keeps the hash consistent with Equals, which treats all KeepAlive instances as
	/// equal.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(KeepAlive _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new KeepAlive();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Carries a single roleid; its process body does nothing with it.
/// </summary>
public class PlayerAnnounce :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441955;

	public int roleid;

	public PlayerAnnounce()
	{
	}

	public PlayerAnnounce(int _roleid_)
	{
		roleid=_roleid_;
	}

	protected override void process()
	{
		// protocol handle
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		return _os_;
	}

	/// <summary>
	/// Reads the one int written by marshal.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is PlayerAnnounce)
		{
			PlayerAnnounce _o_ = (PlayerAnnounce)_o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders purely by roleid; roleids 10 and 4 give 6.
	/// </summary>
	public int CompareTo(PlayerAnnounce _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new PlayerAnnounce();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Carries a single roleid that process hands to ClientManager.
/// </summary>
public class RoleQuit :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441901;

	public int roleid;

	public RoleQuit()
	{
	}

	public RoleQuit(int _roleid_)
	{
		roleid=_roleid_;
	}

	/// <summary>
	/// Passes roleid to ClientManager.RoleQuit. On a Factory-made instance roleid stays 0 until
	/// unmarshal sets it, so unmarshal has to run before process.
	/// </summary>
	protected override void process()
	{
		// protocol handle
		ClientManager.RoleQuit(roleid);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Only roleid goes on the wire, so process acts on the same value the sender set.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is RoleQuit)
		{
			RoleQuit _o_ = (RoleQuit)_o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(RoleQuit _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new RoleQuit();
		}
	}
}
}

namespace com.syvanex.gclient { 
/// <summary>
/// Carries a roleid and an action value, both plain ints, for ClientManager.Action.
/// </summary>
public class ScAction :xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441937;

	public int roleid;
	public int action;

	public ScAction()
	{
	}

	public ScAction(int _roleid_,int _action_)
	{
		roleid=_roleid_;
		action=_action_;
	}

	/// <summary>
	/// Hands roleid and action, as filled in by unmarshal, to ClientManager.Action; an unread
	/// instance would pass 0 for both.
	/// </summary>
	protected override void process()
	{
		// protocol handle
		ClientManager.Action(roleid, action);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// roleid comes before action on the wire; swapping the order in only one of the two methods
	/// would exchange the two values on the receiving side.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(action);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid=_os_.unmarshal_int();
		action=_os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScAction)
		{
			ScAction _o_ = (ScAction)_o1_;
			if (roleid != _o_.roleid) return false;
			if (action != _o_.action) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the two ints, so roleid 3 with action 1 and roleid 1 with action 3 share the hash 4.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += action;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(action).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares roleid first and action second; equal roleids with actions 2 and 5 return -3.
	/// </summary>
	public int CompareTo(ScAction _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = action - _o_.action;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		/// <summary>
		/// Gives the receiving side a blank ScAction to fill with unmarshal before process runs.
		/// </summary>
		public xio.Protocol Create()
		{
			return new ScAction();
		}
	}
}
}
