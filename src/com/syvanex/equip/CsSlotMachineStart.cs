/*
 * Message of type 786466 carrying two ints, moneytype then multiple, with constants TYPE_RMB = 0
 * and TYPE_HONOR = 1 for moneytype. marshal writes the two in that order and unmarshal reads them
 * back in the same order.
 */
namespace com.syvanex.equip {
public class CsSlotMachineStart : xio.Protocol {
	public const int PROTOCOL_TYPE = 786466;

	public const int TYPE_RMB = 0;

	public const int TYPE_HONOR = 1;

	/// <summary>
	/// Defaults to 0, which equals TYPE_RMB, whenever an instance is created without arguments.
	/// </summary>
	public int moneytype;

	public int multiple;

	public CsSlotMachineStart() {
	}

	public CsSlotMachineStart( int _moneytype_, int _multiple_ ) {
		moneytype = _moneytype_;
		multiple = _multiple_;
	}

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Returns true for any moneytype or multiple, including a zero or negative multiple.
	/// </summary>
	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		_os_.marshal(this.moneytype);
		_os_.marshal(this.multiple);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		this.moneytype = _os_.unmarshal_int();
		this.multiple = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsSlotMachineStart)
		{
			var _o_ = (CsSlotMachineStart)_o1_;
			if (this.moneytype != _o_.moneytype) return false;
			if (this.multiple != _o_.multiple) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.moneytype;
		// Sum of both fields: moneytype 1 with multiple 3 hashes to 4, the same as moneytype 0
		// with multiple 4.
		_h_ += this.multiple;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.moneytype).Append(",");
		_sb_.Append(this.multiple).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsSlotMachineStart _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		// moneytype orders first and multiple only breaks ties, so (0,5) sorts before (1,1).
		_c_ = this.moneytype - _o_.moneytype;
		if (0 != _c_) return _c_;
		_c_ = this.multiple - _o_.multiple;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsSlotMachineStart(); }
	}
}
}
