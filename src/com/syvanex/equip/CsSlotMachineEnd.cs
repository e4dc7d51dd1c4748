/*
 * Empty message identified by type code 786470; both serialization methods return the stream
 * without reading or writing, so it carries no body. All instances compare equal, share hash 0 and
 * print as "()".
 */
namespace com.syvanex.equip {
public class CsSlotMachineEnd : xio.Protocol {
	public const int PROTOCOL_TYPE = 786470;


	public CsSlotMachineEnd() {
	}

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// Returns true unconditionally, there being nothing to validate.
	/// </summary>
	public bool _validator_() {
		bool success = true;
		return success;
	}

	public override com.syvanex.io.OctetsStream marshal( com.syvanex.io.OctetsStream _os_ ) {
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_ ) {
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is CsSlotMachineEnd)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsSlotMachineEnd _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}

	/// <summary>
	/// The Factory's new instance is already complete because there are no fields to fill.
	/// </summary>
	public class Factory : com.syvanex.io.IFactory {
		public xio.Protocol Create() { return new CsSlotMachineEnd(); }
	}
}
}
