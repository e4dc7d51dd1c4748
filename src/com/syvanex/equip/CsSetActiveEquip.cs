/*
 * Protocol message of type 786434 with one int field, activeindex. The field is the entire
 * serialized body, and it alone determines equality, hash, ordering and the "(n,)" text form.
 */
namespace com.syvanex.equip {
public class CsSetActiveEquip : xio.Protocol {
	public const int PROTOCOL_TYPE = 786434;

	/// <summary>
	/// Starts at 0 when created by the Factory or the empty constructor; nothing here bounds its
	/// range.
	/// </summary>
	public int activeindex;

	public CsSetActiveEquip() {
	}

	public CsSetActiveEquip( int _activeindex_ ) {
		activeindex = _activeindex_;
	}

	protected override void process() {
	}

	/// <summary>
	/// Always returns 786434, the constant declared above.
	/// </summary>
	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		_os_.marshal(this.activeindex);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		// Reads one int into activeindex, mirroring marshal's single write.
		this.activeindex = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsSetActiveEquip)
		{
			var _o_ = (CsSetActiveEquip)_o1_;
			if (this.activeindex != _o_.activeindex) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.activeindex;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.activeindex).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsSetActiveEquip _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		// activeindex 2 against 5 returns -3.
		_c_ = this.activeindex - _o_.activeindex;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsSetActiveEquip(); }
	}
}
}
