/*
 * Wraps one integer, gunid, as a protocol message whose getType returns 786477. marshal writes
 * that int to an OctetsStream and unmarshal reads it back, and equality, hashing, ordering and
 * text form all use gunid alone.
 */
namespace com.syvanex.equip {
public class CsGunResearch : xio.Protocol {
	public const int PROTOCOL_TYPE = 786477;

	public int gunid;

	public CsGunResearch() {
	}

	public CsGunResearch( int _gunid_ ) {
		gunid = _gunid_;
	}

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		_os_.marshal(this.gunid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		// Reads exactly one int, matching the one marshal writes, so any added field must go in
		// the same position in both methods.
		this.gunid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsGunResearch)
		{
			var _o_ = (CsGunResearch)_o1_;
			if (this.gunid != _o_.gunid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.gunid;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.gunid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGunResearch _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Returns the raw difference, so gunid 5 against 3 gives 2; a null argument throws when
		// its gunid is read.
		_c_ = this.gunid - _o_.gunid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsGunResearch(); }
	}
}
}
