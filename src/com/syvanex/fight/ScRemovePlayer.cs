/*
 * Message carrying a roleid, which process hands to FightManager.Response. marshal writes the id
 * as the whole body, and unmarshal reads it back into the field.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRemovePlayer : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1245192;


	public int roleid;

	public ScRemovePlayer()
	{

	}

	public ScRemovePlayer(int _roleid_)
	{

		this.roleid = _roleid_;
	}

	protected override void process()
	{
		FightManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		// Keep in step with unmarshal, which reads one int.
		_os_.marshal(roleid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRemovePlayer)
		{
			ScRemovePlayer _o_ = (ScRemovePlayer)_o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// Hash is the roleid itself.
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Prints "(3,)" for roleid 3.
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScRemovePlayer _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Ordering by difference: roleid 3 against 7 gives -4, and equal ids give 0.
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	public class Factory : IFactory
	{
		public Factory() {}
		public xio.Protocol Create() { return new ScRemovePlayer(); }
	}
}

}
