/*
 * Message of type 786489 carrying two ints, partsid then number. marshal writes them in that order
 * and unmarshal reads them back in the same order, so swapping either side alone would put each
 * value into the other field.
 */
namespace com.syvanex.equip {
public class CsSellParts : xio.Protocol {
	public const int PROTOCOL_TYPE = 786489;

	public int partsid;

	public int number;

	public CsSellParts() {
	}

	public CsSellParts( int _partsid_, int _number_ ) {
		partsid = _partsid_;
		number = _number_;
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
		_os_.marshal(this.partsid);
		_os_.marshal(this.number);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		this.partsid = _os_.unmarshal_int();
		this.number = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsSellParts)
		{
			var _o_ = (CsSellParts)_o1_;
			if (this.partsid != _o_.partsid) return false;
			if (this.number != _o_.number) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums both fields, so partsid 1 with number 2 and partsid 2 with number 1 both hash to 3
	/// while Equals still tells them apart.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.partsid;
		_h_ += this.number;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.partsid).Append(",");
		_sb_.Append(this.number).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsSellParts _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		// partsid decides first and number is compared only on a tie, so (4,9) sorts before (5,1)
		// because 4 - 5 gives -1.
		_c_ = this.partsid - _o_.partsid;
		if (0 != _c_) return _c_;
		_c_ = this.number - _o_.number;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsSellParts(); }
	}
}
}
