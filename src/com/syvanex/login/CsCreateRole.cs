/*
 * Holds a name and four int ids and converts them to and from an OctetsStream in one fixed order:
 * the name as UTF-16 text, then iconid, policeactorid, terristactorid and inviterid. Equals,
 * GetHashCode and ToString all read the same five fields. The nested Factory hands out blank
 * instances whose name starts empty, and process does nothing on receipt.
 */
namespace com.syvanex.login
{
public class CsCreateRole : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1179652;

	public string name;
	public int iconid;
	public int policeactorid;
	public int terristactorid;
	public int inviterid;

	public CsCreateRole()
	{
		// Starts name as empty instead of null, so Equals, GetHashCode and ToString can read its
		// members on a blank instance.
		name = ""; 
	}

	public CsCreateRole(string _name_, int _iconid_, int _policeactorid_, int _terristactorid_, int _inviterid_)
	{
		name = _name_;
		iconid = _iconid_;
		policeactorid = _policeactorid_;
		terristactorid = _terristactorid_;
		inviterid = _inviterid_;
	}

	protected override void process()
	{
		
	}

	public override int getType()
	{
		return 1179652;
	}



	public bool _validator_()
	{
		return true;
	}


	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(name, "utf-16");
		_os_.marshal(iconid);
		_os_.marshal(policeactorid);
		_os_.marshal(terristactorid);
		_os_.marshal(inviterid);
		return _os_;
	}

	/// <summary>
	/// Reads the fields in exactly the order marshal writes them; reordering either method alone
	/// misaligns every later field.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		name = _os_.unmarshal_String("utf-16");
		iconid = _os_.unmarshal_int();
		policeactorid = _os_.unmarshal_int();
		terristactorid = _os_.unmarshal_int();
		inviterid = _os_.unmarshal_int();
		return _os_;
	}


	public override bool Equals(object _o1_)
	{
		if (_o1_ == (object)this)
		{
			return true;
		}
		else if (_o1_ is CsCreateRole)
		{
			CsCreateRole _o_ = (CsCreateRole)_o1_;
			if (!name.Equals(_o_.name)) return false;
			if (this.iconid != _o_.iconid) return false;
			if (this.policeactorid != _o_.policeactorid) return false;
			if (this.terristactorid != _o_.terristactorid) return false;
			if (this.inviterid != _o_.inviterid) return false;
			return true;
		}

		return false;
	}


	public override int GetHashCode()
	{
		int _h_ = 0;
		// The parts are summed, so swapping values between int fields gives the same hash, e.g.
		// iconid 1 with inviterid 2 versus iconid 2 with inviterid 1.
		_h_ += this.name.GetHashCode();
		_h_ += this.iconid;
		_h_ += this.policeactorid;
		_h_ += this.terristactorid;
		_h_ += this.inviterid;
		return _h_;
	}


	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// Writes T plus the name's length, not the text: name "Ann" with ids 5,0,0,0 prints
		// "(T3,5,0,0,0,)".
		_sb_.Append("T").Append(this.name.Length).Append(",");
		_sb_.Append(this.iconid).Append(",");
		_sb_.Append(this.policeactorid).Append(",");
		_sb_.Append(this.terristactorid).Append(",");
		_sb_.Append(this.inviterid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public xio.Protocol Create()
		{
			return new CsCreateRole();
		}
	}
}
}
