/*
 * Message of type 786459 carrying two ints, gunid and newgunid, serialized in that order. Equality
 * needs both fields to match, the hash adds them, CompareTo orders by gunid then newgunid, and
 * ToString lists both, as in "(3,7,)".
 */
namespace com.syvanex.equip {
public class CsTransform : xio.Protocol {
	public const int PROTOCOL_TYPE = 786459;

	public int gunid;

	public int newgunid;

	public CsTransform() {
	}

	public CsTransform( int _gunid_, int _newgunid_ ) {
		gunid = _gunid_;
		newgunid = _newgunid_;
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
		_os_.marshal(this.newgunid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		// Reads gunid before newgunid to mirror marshal; reordering only one side would swap the
		// values on arrival.
		this.gunid = _os_.unmarshal_int();
		this.newgunid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsTransform)
		{
			var _o_ = (CsTransform)_o1_;
			if (this.gunid != _o_.gunid) return false;
			if (this.newgunid != _o_.newgunid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.gunid;
		// The hash of gunid 3 and newgunid 7 is 10, the same as for 7 and 3.
		_h_ += this.newgunid;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.gunid).Append(",");
		_sb_.Append(this.newgunid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsTransform _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.gunid - _o_.gunid;
		if (0 != _c_) return _c_;
		// Reached only when the gunids match, so 3,7 against 3,9 returns -2.
		_c_ = this.newgunid - _o_.newgunid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsTransform(); }
	}
}
}
